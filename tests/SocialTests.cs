/*
 * Wins level 1 with the K cheat after Alpha's other levels already hold three stars, on Game
 * Center or Google Play. It checks the reported scores and achievements and the leaderboard each
 * platform shows. It also checks a Game Center login from the first-run page. WinLevelOne reads
 * the saved Alpha total so the tests can match it in the host's report.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

public class SocialTests
{
	// level 1 won with the K cheat, the other Alpha levels already on three stars; returns the Alpha total as reported
	static Host WinLevelOne(bool android, out long alpha)
	{
		// Range(2, 8) gives levels 2 to 9, eight levels with three stars each.
		var prefs = Enumerable.Range(2, 8).Select(n => Play.Int("StarScore Level" + n, 3))
			.Concat(new[] { Play.Int("Language Selected", 1), Play.Int("PlayerIsOnLevel", 20), Play.Float("Neutral Y", -1f) });
		var host = Play.Start(android: android, cheats: true, prefs: prefs.ToArray());
		foreach (string line in new[] { "wait 3", "click LevelSelect Button", "wait 1", "click No Button", "wait 2", "tap LevelSelectDot(Clone)", "wait 3", "key K", "wait 4" })
			host.Command(line);
		// read back under the key UpdateBestScores saves the bundle best with
		alpha = (long)(PlayerPrefs.GetFloat("Alpha Total Score Beta") * 100f);
		Assert.True(alpha > 0);
		return host;
	}

	[Fact]
	public void GameCenterReportsAWinAndShowsItsLeaderboardOnceUpright()
	{
		var host = WinLevelOne(false, out long alpha);
		string won = host.Show();
		// The same total goes to both the Alpha and the overall time leaderboards.
		Assert.Contains("score " + alpha + " on alpha_total_score", won);
		Assert.Contains("score " + alpha + " on total_time_score", won);
		Assert.Contains("achievement alpha_one_star at 100; achievement three_star_a_bundle at 100", won);
		host.Command("click Win Back to Main Button");
		host.Wait(2f);
		host.Command("tap SettingsButton");
		host.Wait(2f);
		host.Command("click Settings Leaderboard Button");
		// Before the device is upright no leaderboard is shown; after tilt 0 −1 0 and 1.5 s it
		// shows the reported score.
		Assert.DoesNotContain("leaderboard screen", host.Show());
		host.Command("tilt 0 -1 0");
		host.Wait(1.5f);
		Assert.Contains("leaderboard screen: alpha_total_score=" + alpha, host.Show());
	}

	[Fact]
	public void GooglePlayReportsAWinAndShowsItsLeaderboard()
	{
		var host = WinLevelOne(true, out long alpha);
		// On Android the score goes to the leaderboard id YOUR_GPG_LEADERBOARD_ALPHA.
		Assert.Contains("score " + alpha + " on YOUR_GPG_LEADERBOARD_ALPHA", host.Show());
		host.Command("click Win Back to Main Button");
		host.Wait(2f);
		host.Command("tap StatsButton");
		host.Wait(2f);
		host.Command("click Leaderboard Button");
		Assert.Contains("leaderboard screen: YOUR_GPG_LEADERBOARD_ALPHA=" + alpha, host.Show());
	}

	[Fact]
	public void GcPageLoginSignsInOnceUprightAndGoesOnToControls()
	{
		var host = Play.Start(prefs: Play.Int("Language Selected", 1));
		host.Wait(3f);
		host.Command("click Login Button");
		// As with the leaderboard, sign-in is expected only once the device is held upright.
		host.Command("tilt 0 -1 0");
		host.Wait(1.5f);
		Assert.Equal("Start Controls Page", Host.Find<dogUIManager>().currentPage);
		Assert.Contains("signed in", host.Show());
		// A successful login is saved as 1 under "Login to GC".
		Assert.Equal(1, PlayerPrefs.GetInt("Login to GC"));
	}
}
