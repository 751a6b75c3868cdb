/*
 * Checks the level select on the main page with twelve saved stars. The right arrow should move to
 * Beta, whose first dot starts level 10. Gamma should show its requirement of 20 stars and stay
 * locked against taps at every frame phase. The "Enable Star Requirements" pref set to 1 should
 * open it.
 */
using System.Linq;
using Player;
using Xunit;

public class LevelSelectTests
{
	// 12 stars open Beta (11) but not Gamma (20)
	static readonly string[] Progress = { Play.Int("PlayerIsOnLevel", 20), Play.Int("Player left off at", 1),
		Play.Int("StarScore Level1", 3), Play.Int("StarScore Level2", 3), Play.Int("StarScore Level3", 3), Play.Int("StarScore Level4", 3) };

	[Fact]
	public void ArrowChangesTheBundleAndAnOpenDotStartsItsLevel()
	{
		// Four levels with three stars each give the twelve stars.
		var host = Play.ToMain(false, Progress);
		var bundler = Host.Find<dogLevelBundle>();
		Assert.Equal(0, bundler.currentBundle);
		host.Command("tap BundleRightButton");
		host.Wait(2.5f);
		Assert.Equal(1, bundler.currentBundle);
		Assert.Contains("LevelBundle Name: Beta", host.Show());
		host.Command("tap LevelSelectDot(Clone)");
		Assert.Equal(10, Host.Find<dogGameScript>().levelManager.currentLevel.levelNum);
		Play.NoErrors(host);
	}

	[Fact]
	public void TooFewStarsKeepABundleLockedUnlessStarRequirementsAreOff()
	{
		var host = Play.ToMain(false, Progress);
		// The assertions expect key 3 to show Gamma: dot 17 and a lock icon.
		host.Command("key 3");
		host.Wait(2.5f);
		string screen = host.Show();
		Assert.Contains("requires      20", screen);
		Assert.Contains("LevelSelectDot(Clone) 17 (locked)", screen);
		Assert.Contains("LevelBundle LockIcon", screen);
		for (int phase = 0; phase < 6; phase++) // a tap lands at each of the six frames between physics steps
		{
			host.Command("tap LevelSelectDot(Clone)");
			host.Wait(4 * Host.FrameTime);
		}
		Assert.Contains("level dot locked x6", host.Show());
		// No level was started by any of the six taps.
		Assert.Null(Host.Find<dogGameScript>().levelManager.currentLevel);

		// The same progress, plus this pref at 1; now the test expects dot 17 to be open.
		host = Play.ToMain(false, Progress.Append(Play.Int("Enable Star Requirements", 1)).ToArray());
		host.Command("key 3");
		host.Wait(2.5f);
		Assert.Contains("LevelSelectDot(Clone) 17 (open)", host.Show());
		host.Command("tap LevelSelectDot(Clone)");
		Assert.Equal(17, Host.Find<dogGameScript>().levelManager.currentLevel.levelNum);
	}
}
