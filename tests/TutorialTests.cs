/*
 * Presets the language preference, dismisses the opening pages by clicking, steers with tilt
 * commands, then checks that tutorial level 2 is current.
 */
using Player;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void FirstPartIsWonByTiltingOntoTheBlueDotAndLeadsToTheSecond()
	{
		var host = Play.Start(prefs: Play.Int("Language Selected", 1));
		host.Wait(3f);
		host.Command("click Maybe Later Button");
		host.Wait(2f);
		host.Command("click Flat Button");
		host.Command("click Controls Close Button");
		host.Wait(3f);
		Assert.Contains("TutText_TiltToMove1: Tilt the device", host.Show());
		host.Command("tilt -0.45 0 -0.89");
		host.Wait(1.6f);
		// Holding this tilt for nine seconds lets the first part end and the next page open before
		// the checks.
		host.Command("tilt 0 0 -1");
		host.Wait(9f);
		dogLevels level = Host.Find<dogLevelManager>().currentLevel;
		Assert.True(level.tutorial);
		Assert.Equal(2, level.levelNum);
		Assert.Equal("Tutorial2 Page", Host.Find<dogUIManager>().currentPage);
	}
}
