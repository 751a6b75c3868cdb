/*
 * Covers pausing and losing in a level. Pause should hold the countdown, and Resume should let it
 * run again. After a second loss the Lose page should add a Skip button that opens the next level.
 * A pending tutorial step should be taken by Escape, as by a tap.
 */
using Player;
using Xunit;

public class PauseTests
{
	[Fact]
	public void PauseHoldsTheClockAndResumeGoesOn()
	{
		var host = Play.ToMain(false, Play.Int("PlayerIsOnLevel", 20));
		host.Command("tap LevelSelectDot(Clone)");
		host.Wait(2.5f);
		var game = Host.Find<dogGameScript>();
		host.Command("tap Pause button");
		Assert.Equal("Pause Page", game.uiManager.currentPage);
		float held = game.levelManager.currentLevel.countDown;
		host.Wait(2f);
		// Two seconds on the Pause page leave countDown exactly as it was.
		Assert.Equal(held, game.levelManager.currentLevel.countDown);
		host.Command("click Pause Resume Button2");
		Assert.Equal("off", game.uiManager.currentPage);
		host.Wait(1f);
		// One second after Resume, more than 0.9 s has gone from the clock.
		Assert.True(game.levelManager.currentLevel.countDown < held - 0.9f);
		host.Command("key Escape");
		Assert.True(game.gamePaused);
		Play.NoErrors(host);
	}

	[Fact]
	public void RestartAfterALossCountsAFailureAndOffersSkip()
	{
		// Cheats on, so key J can force a loss.
		var host = Play.ToMain(true, Play.Int("PlayerIsOnLevel", 1));
		host.Command("tap LevelSelectDot(Clone)");
		host.Wait(2.5f);
		host.Command("key J");
		host.Wait(1f);
		string screen = host.Show();
		// The first loss offers only Restart and Back.
		Assert.Contains("buttons: Lose Restart Button, Lose Back to Main Button\n", screen);
		host.Command("click Lose Restart Button");
		host.Wait(2.5f);
		host.Command("key J");
		host.Wait(1f);
		// The assertions expect a failure count of one and a Skip button after the second loss.
		Assert.Equal(1, Host.Find<dogUIManager>().numberOfFailures);
		Assert.Contains("Lose Skip Button", host.Show());
		// Progress is already at level 2 when Skip is offered, before it is clicked.
		Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("PlayerIsOnLevel"));
		host.Command("click Lose Skip Button");
		Assert.Equal(2, Host.Find<dogGameScript>().levelManager.currentLevel.levelNum);
	}

	// Escape while tutorial 2 waits for its tap goes on to tutorial 3, as a tap does
	[Fact]
	public void EscapeTakesAPendingTutorialStepOnce()
	{
		// Android with cheats and only a language saved; the first run opens on the controls page.
		var host = Play.Start("MainLev", true, true, Play.Int("Language Selected", 1));
		Assert.Equal("Start Controls Page", Host.Find<dogUIManager>().currentPage);
		host.Command("key Escape");
		host.Wait(3f);
		// The two K presses each win a tutorial level, bringing up tutorial 2's wait for a tap.
		host.Command("key K");
		host.Wait(3.5f);
		host.Command("key K");
		host.Wait(3f);
		var game = Host.Find<dogGameScript>();
		Assert.True(game.readyNextTutorial);
		host.Command("key Escape");
		host.Wait(0.5f);
		Assert.Equal(3, game.levelManager.currentLevel.levelNum);
	}
}
