/*
 * Covers the first run and the title page. Choosing a language should translate on-screen texts,
 * bundle and palette names, and save the choice. A language's text scale should be undone when
 * another language is picked. For a returning player, the title page's controls prompt should
 * either continue at the level left off or go to the controls setup.
 */
using Player;
using UnityEngine;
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
		// Index 4 of translationList is the entry the assertions expect after Language3 Button.
		dogLanguage french = Host.Find<dogTranslations>().translationList[4];
		Assert.Contains("GC Question: " + french.textWouldLoginGC, host.Show());
		Assert.Equal(french.textAlpha, Host.Find<dogLevelBundle>().bundleNames[0]);
		Assert.Equal(french.textOldFaithful, Host.Find<dogColorManager>().paletteNames[0]);
		Assert.Contains("Language Selected = 3", host.Prefs());
	}

	// a language's own text scale goes when the next language is chosen in the settings
	[Fact]
	public void ALanguagesTextScaleIsUndoneByTheNextLanguage()
	{
		var host = Play.ToMain(false, Play.Int("PlayerIsOnLevel", 20));
		var title = GameObject.Find("Settings Title").GetComponent<dogUIText>();
		// The scale is set on the live component before French is chosen, so the change it causes
		// can be seen.
		title.scalerFrench = 0.5f;
		foreach (string line in new[] { "tap SettingsButton", "wait 2", "click Language Button", "wait 1", "click Language3 Button", "wait 1" })
			host.Command(line);
		Assert.Equal(Vector3.one * 0.5f, title.transform.localScale);
		host.Command("click Language Button");
		host.Wait(1f);
		host.Command("click Language1 Button");
		host.Wait(1f);
		Assert.Contains("Settings Title: game options", host.Show());
		Assert.Equal(Vector3.one, title.transform.localScale);
	}

	[Fact]
	public void TitlePagePromptContinuesOrResetsTheControls()
	{
		// Reached level 5 but left off at 4, so Continue shows which of the two is resumed.
		string[] returning = { Play.Int("Language Selected", 1), Play.Int("PlayerIsOnLevel", 5), Play.Int("Player left off at", 4), Play.Float("Neutral Y", -1) };
		var host = Play.Start(prefs: returning);
		host.Wait(3f);
		host.Command("click Continue Button");
		host.Wait(1f);
		host.Command("click No Button");
		// Continue followed by No starts the level left off at (4), not the furthest reached (5).
		Assert.Equal(4, Host.Find<dogLevelManager>().currentLevel.levelNum);

		host = Play.Start(prefs: returning);
		host.Wait(3f);
		host.Command("click LevelSelect Button");
		host.Wait(1f);
		host.Command("click Yes Button");
		Assert.Equal("Start Controls Page", Host.Find<dogUIManager>().currentPage);
	}
}
