/*
 * Plays single levels through the host with scripted tilt, drag and time. It checks winning,
 * losing on time and losing for want of blue, and dots that move on a line track. It checks that a
 * dashed grey switcher gets its icon material, and how wins turn into stars, best times and
 * progress. StartLevel skips the menus, and TiltTowardsBlue and the level 13 loop steer the player
 * one tilt command at a time.
 */
using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Calls StartLevelX directly, skipping the title and main pages, then waits 2 s for the level
	/// to be set up.
	/// </summary>
	static Host StartLevel(int level, float neutralY, params string[] prefs)
	{
		var host = Play.Start("MainLev", false, false, new[] { Play.Int("Language Selected", 1), Play.Float("Neutral Y", neutralY) }.Concat(prefs).ToArray());
		Host.Find<dogLevelManager>().StartLevelX(level);
		host.Wait(2f);
		return host;
	}

	// tilts the device towards the nearest free blue dot, stopping short of it so it is not knocked out
	static void TiltTowardsBlue(Host host, dogGameScript game, float seconds)
	{
		// Sends up to seconds × 60 tilt commands, for example 900 for 15 s, and stops as soon as
		// game.win is set.
		for (int f = 0; f < seconds * 60 && !game.win; f++)
		{
			Vector3 p = game.player.transform.position;
			// A target must still exist, have Blue in its name, be unlocked and have points left;
			// the nearest one by distance is chosen.
			dogDot blue = game.allDots.Where(d => d != null && d.name.Contains("Blue") && !d.locked && d.currentPoints > 0)
				.OrderBy(d => (d.transform.position - p).magnitude).FirstOrDefault();
			// With no such dot, the zero vector gives a zero tilt.
			Vector3 to = blue == null ? Vector3.zero : blue.transform.position - p;
			// Strength is (distance − 3.5) / 12, clamped to ±0.5. At 9.5 units it is 0.5, at 5.5
			// it is about 0.17, and under 3.5 it turns negative, tilting away before contact.
			Vector3 tilt = to.normalized * Mathf.Clamp((to.magnitude - 3.5f) / 12f, -0.5f, 0.5f);
			// Invariant formatting writes the floats with a dot as decimal separator under any
			// culture.
			host.Command(FormattableString.Invariant($"tilt {tilt.x} {tilt.y} -1"));
		}
	}

	[Fact]
	public void TiltingOntoTheBlueDotsWinsTheLevel()
	{
		var host = StartLevel(1, 0f, Play.Int("PlayerIsOnLevel", 1));
		var game = Host.Find<dogGameScript>();
		TiltTowardsBlue(host, game, 15f);
		Assert.True(game.win);
		host.Wait(3f);
		string screen = host.Show();
		Assert.Contains("page \"Win Page\"", screen);
		Assert.Contains("WinScore Text: " + PlayerPrefs.GetFloat("BestScore Level1").ToString("0.00"), screen);
		Assert.Contains("BestTime Text: new best time", screen);
		// Winning level 1 when it is the furthest reached moves progress on to level 2.
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerIsOnLevel"));
		Play.NoErrors(host);
	}

	// in mouse controls a drag goes on after the left button is up, until the right button
	[Fact]
	public void AMouseDragKeepsThePlayerGoingUntilTheRightButton()
	{
		var host = Play.Start("MainLev", false, false, Play.Int("Language Selected", 1), Play.Float("Neutral Y", 0f), Play.Int("PlayerIsOnLevel", 1));
		host.Wait(2.5f);
		host.Command("click LevelSelect Button");
		host.Wait(1.5f);
		host.Command("click Yes Button");
		host.Wait(2f);
		host.Command("click Mouse Button");
		host.Command("click Controls Close Button");
		host.Wait(3f);
		host.Command("tap LevelSelectDot(Clone)");
		host.Wait(3f);
		Transform player = Host.Find<dogGameScript>().player.transform;
		host.Command("drag 960 540 970 545 0.2");
		Vector3 released = player.position;
		host.Wait(0.5f);
		// After the drag ends, the player has gone on by more than 0.5 units in x within half a
		// second.
		Assert.True(player.position.x > released.x + 0.5f);
		host.Command("rightclick");
		Vector3 stopped = player.position;
		host.Wait(1f);
		// After the right button, the player drifts less than 0.2 units in a second.
		Assert.True((player.position - stopped).magnitude < 0.2f);
		Play.NoErrors(host);
	}

	[Fact]
	public void RunningOutOfTimeLosesTheLevel()
	{
		// No input is given; 16.5 s is expected to outlast level 45's clock.
		var host = StartLevel(45, -1f, Play.Int("PlayerIsOnLevel", 45));
		host.Wait(16.5f);
		string screen = host.Show();
		Assert.Contains("page \"Lose Page\"", screen);
		Assert.Contains("MoreLose Text: you are out of time", screen);
		Assert.Contains("out of time warning", screen);
		// A loss leaves the best score at 0.
		Assert.Equal(0f, PlayerPrefs.GetFloat("BestScore Level45"));
	}

	// a dot on a line track runs along it with the tilt, and back from the far end when the tilt turns
	[Fact]
	public void TiltCarriesAPathDotAlongItsLineAndBack()
	{
		var host = StartLevel(17, 0f, Play.Int("PlayerIsOnLevel", 80));
		dogDot dot = Host.Find<dogGameScript>().allDots.First(d => d.onPath && d.name.Contains("Blue"));
		host.Command("tilt 0.5 0 -1");
		host.Wait(5f);
		// Five seconds of tilt to +x carry the blue path dot past x = 5.5; two seconds of tilt to
		// −x bring it back under 4.
		Assert.True(dot.transform.position.x > 5.5f);
		host.Command("tilt -0.5 0 -1");
		host.Wait(2f);
		Assert.True(dot.transform.position.x < 4f);
	}

	// level 13's blocks join a line that turns blue dots red; a blue pushed across it leaves too little blue to win
	[Fact]
	public void PushingABlueAcrossTheColorLineEndsTheLevelForWantOfBlue()
	{
		// A fixed seed makes this scripted push repeatable.
		UnityEngine.Random.seed = 8;
		var host = StartLevel(13, 0f, Play.Int("PlayerIsOnLevel", 80));
		var game = Host.Find<dogGameScript>();
		// The blue dot right of x = 15 is the one pushed.
		dogDot blue = game.allDots.First(d => d.transform.position.x > 15f && d.name.Contains("Blue"));
		dogBlockPushable block = game.levelManager.currentLevel.GetComponentsInChildren<dogBlockPushable>()[0];
		// At most 420 commands. The loop ends once the level is lost or the dot's name no longer
		// contains Blue.
		for (int f = 0; f < 420 && !game.lose && blue.name.Contains("Blue"); f++)
		{
			// a and b are the two blocks that form the line, and n is the unit normal to that line
			// in the play plane.
			Vector3 a = block.transform.position, b = block.otherBlock.position, n = Vector3.Cross(b - a, Vector3.forward).normalized;
			// The sign choice always puts goal 4 units on the lower-y side of the line's midpoint.
			// With n = (0,1) that is mid − 4n; with n = (0,−1) it is mid + 4n; both give mid −
			// (0,4).
			Vector3 goal = (a + b) / 2f - n * (n.y > 0f ? 4f : -4f), bp = blue.transform.position, pp = game.player.transform.position;
			// The point 2.5 units beyond the blue, on the side away from goal, so moving from it
			// toward goal pushes the dot that way.
			Vector3 behind = bp + (bp - goal).normalized * 2.5f;
			// For the first 180 commands the player heads to (25,15). After that it heads behind
			// the blue until within 1.5 units, then drives toward goal.
			Vector3 to = f < 180 ? new Vector3(25f, 15f) - pp : (pp - behind).magnitude > 1.5f ? behind - pp : goal - pp;
			// Aim scaled by 1/4 or 1/3, then capped at length 0.5.
			Vector3 tilt = Vector3.ClampMagnitude(to / (f < 180 ? 4f : 3f), 0.5f);
			host.Command(FormattableString.Invariant($"tilt {tilt.x} {tilt.y} -1"));
		}
		host.Wait(2f);
		string screen = host.Show();
		Assert.Contains("page \"Lose Page\"", screen);
		Assert.Contains("MoreLose Text: you need more blue", screen);
	}

	// a dashed pair set to turn dots grey sets up its icons like the other colours
	[Fact]
	public void AGreyDashedSwitcherSetsUpItsIcons()
	{
		var host = Play.Start("MainLev", false, false, Play.Int("Language Selected", 1), Play.Float("Neutral Y", 0f), Play.Int("PlayerIsOnLevel", 80));
		var manager = Host.Find<dogLevelManager>();
		// The prefab's dashed block is changed before StartLevelX, so level 13 is built from the
		// altered settings.
		dogBlockPushable dashed = manager.levelPrefabList.levelIntroColorSwitcher.GetComponentsInChildren<dogBlockPushable>().First(b => b.dashedLine);
		dashed.redBlueSwitcher = false;
		dashed.greySwitcher = true;
		manager.StartLevelX(13);
		host.Wait(2f);
		Play.NoErrors(host);
		// After the start, the block is looked up again on the live level, not on the prefab.
		dashed = manager.currentLevel.GetComponentsInChildren<dogBlockPushable>().First(b => b.dashedLine);
		Assert.Equal(Host.Find<dogGameScript>().matList.greyDot_mat, dashed.iconRends[1].sharedMaterial);
	}

	// stars at 25, 40 and 50 s left for level 1; a best time is kept only when beaten; progress never moves back
	[Fact]
	public void WinsRateStarsKeepTheBestTimeAndNeverMoveProgressBack()
	{
		var host = StartLevel(1, -1f, Play.Int("PlayerIsOnLevel", 30), Play.Float("BestScore Level1", 50f), Play.Int("StarScore Level1", 1));
		var manager = Host.Find<dogLevelManager>();
		var game = Host.Find<dogGameScript>();
		// Each tuple gives seconds left, expected stars, best and saved stars, starting from best
		// 50 and one saved star. 45 left gives 2 stars, and the best stays 50. 55 gives 3 and a
		// best of 55. 10 is under 25, so 0 stars and 55/3 are kept. 40 gives 2 but leaves 3 saved.
		foreach (var (left, stars, best, saved) in new[] { (45f, 2, 50f, 2), (55f, 3, 55f, 3), (10f, 0, 55f, 3), (40f, 2, 55f, 3) })
		{
			dogLevels level = manager.currentLevel;
			// levelTime and countDown are set together, so the win reads as that many seconds
			// left.
			level.levelTime = level.levelStartScore - left;
			level.countDown = left;
			game.points = game.maxPoints;
			host.Wait(0.5f);
			Assert.Equal(stars, game.starRating);
			Assert.Equal(saved, PlayerPrefs.GetInt("StarScore Level1"));
			Assert.Equal(best, PlayerPrefs.GetFloat("BestScore Level1"));
			// Progress stays at 30 because level 1 lies behind it.
			Assert.Equal(30, PlayerPrefs.GetInt("PlayerIsOnLevel"));
			// Restart between rounds so the next win is on a fresh copy of level 1.
			manager.RestartLevel(false);
			host.Wait(2f);
		}
		Play.NoErrors(host);
	}
}
