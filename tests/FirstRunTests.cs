using Player;
using Xunit;

public class FirstRunTests
{
	[Fact]
	public void ChosenLanguageTranslatesTextsBundlesAndPalettesAndIsSaved()
	{
		var host = Play.Start();
		host.Wait(3f);
		host.Command("click Language3 Button");
		host.Wait(1f);
		dogLanguage french = Host.Find<dogTranslations>().translationList[4];
		Assert.Contains("GC Question: " + french.textWouldLoginGC, host.Show());
		Assert.Equal(french.textAlpha, Host.Find<dogLevelBundle>().bundleNames[0]);
		Assert.Equal(french.textOldFaithful, Host.Find<dogColorManager>().paletteNames[0]);
		Assert.Contains("Language Selected = 3", host.Prefs());
	}

	[Fact]
	public void TitlePagePromptContinuesOrResetsTheControls()
	{
		string[] returning = { Play.Int("Language Selected", 1), Play.Int("PlayerIsOnLevel", 5), Play.Int("Player left off at", 4), Play.Float("Neutral Y", -1) };
		var host = Play.Start(prefs: returning);
		host.Wait(3f);
		host.Command("click Continue Button");
		host.Wait(1f);
		host.Command("click No Button");
		Assert.Equal(4, Host.Find<dogLevelManager>().currentLevel.levelNum);

		host = Play.Start(prefs: returning);
		host.Wait(3f);
		host.Command("click LevelSelect Button");
		host.Wait(1f);
		host.Command("click Yes Button");
		Assert.Equal("Start Controls Page", Host.Find<dogUIManager>().currentPage);
	}
}
