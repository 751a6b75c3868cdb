/*
 * Drives the daily challenge from the main page. It checks that the date fixes the five daily
 * levels, and that the dailies count comes back from reported achievement progress. It also checks
 * that a won daily shows its win page and keeps a best time only when it is beaten. Each case
 * starts from a fresh prefs file through MainPage.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

public class DailyTests
{
	/// <summary>
	/// Extra prefs are appended after the shared defaults: language 1, level 20 reached and a saved
	/// Neutral Y. The helper then goes through Level Select and answers No to reach the main page.
	/// </summary>
	static Host MainPage(params string[] prefs)
	{
		var host = Play.Start("MainLev", false, false, new[] { Play.Int("Language Selected", 1), Play.Int("PlayerIsOnLevel", 20), Play.Float("Neutral Y", -1f) }.Concat(prefs).ToArray());
		host.Wait(3f);
		host.Command("click LevelSelect Button");
		host.Wait(1f);
		host.Command("click No Button");
		host.Wait(2f);
		return host;
	}

	[Fact]
	public void TheDateSeedsTheFiveLevels()
	{
		MainPage();
		var daily = Host.Find<dogDailyLevel>();
		// Sets the date, regenerates the list and returns todaysLevels; xUnit compares the
		// returned arrays element by element.
		int[] Day(int date) { daily.customDate = date; daily.GenerateDailyList(); return daily.todaysLevels; }

		Assert.Equal(Day(1012024), Day(1012024));
		Assert.NotEqual(Day(1012024), Day(2012024));
		// The last Day call used 2012024, so the prefs key follows the date most recently set.
		Assert.Equal("Daily Score 2012024", daily.dailyPrefsRef);
	}

	// the daily page takes the dailies count from the achievement that they are reported to: never more than were played,
	// and back after a reinstall
	[Fact]
	public void TheDailyPageRestoresTheDailiesCountFromGameCenter()
	{
		var host = MainPage(Play.Int("Number of Dailies Played", 10));
		host.Command("tap DailyButton");
		host.Wait(1f);
		Assert.Equal(10, PlayerPrefs.GetInt("Number of Dailies Played"));

		host = MainPage();
		// On this fresh prefs file no local count is saved; the test expects reported progress of
		// 45 to give a count of 15.
		Social.ReportProgress("thirty_days", 45, success => { });
		host.Command("tap DailyButton");
		host.Wait(1f);
		Assert.Equal(15, PlayerPrefs.GetInt("Number of Dailies Played"));
	}

	[Fact]
	public void AWonDailyShowsItsWinPageAndSavesOnlyABetterBest()
	{
		var host = MainPage();
		var game = Host.Find<dogGameScript>();
		var daily = game.dailyLevelManager;
		daily.customDate = 1012024;
		host.Command("tap DailyButton");
		host.Wait(2f);
		// An empty reply means the start command was taken. Each of the five levels must be the
		// day's level at that index, and setting points to maxPoints ends it. The linger delays
		// every level, so the second run is slower.
		void PlayTheDay(string start, float linger)
		{
			Assert.Equal("", host.Command(start));
			for (int level = 1; level <= 5; level++)
			{
				host.Wait(3f + linger);
				Assert.Equal(daily.todaysLevels[level - 1], game.levelManager.currentLevel.levelNum);
				game.points = game.maxPoints;
				host.Wait(1f);
			}
			host.Wait(2f);
		}

		PlayTheDay("click StartDaily Button", 0f);
		string screen = host.Show();
		Assert.Contains("page \"Daily Win Page\"", screen);
		Assert.Contains("DCWinLevelNum Text: The Daily", screen);
		Assert.Contains("DCBestTime Text", screen);
		float best = PlayerPrefs.GetFloat("Daily Score 1012024");
		// The best is the time left, rounded to hundredths: 37.456 left gives 3745.6, which rounds
		// to 3746 and is saved as 37.46.
		Assert.Equal(Mathf.Round((daily.totalTime - daily.currentTime) * 100f) / 100f, best);

		PlayTheDay("click DailyRestart Button", 2f);
		Assert.DoesNotContain("DCBestTime Text", host.Show());
		Assert.True(game.endingScore < best);
		Assert.Equal(best, PlayerPrefs.GetFloat("Daily Score 1012024"));
		// Playing the same day twice leaves the count at one.
		Assert.Equal(1, PlayerPrefs.GetInt("Number of Dailies Played"));
		Play.NoErrors(host);
	}
}
