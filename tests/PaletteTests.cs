/*
 * Checks palette unlocks from star goals. A full win on level 1 that lifts the total past 17
 * should open the Color Unlock page with a preview in Fire & Ice colours. Switch should save that
 * palette, apply it to the blue dot material and camera background, return to the Win Page and
 * survive a restart. CheckForUnlocks is also called directly with chosen old and new totals.
 */
using Player;
using UnityEngine;
using Xunit;

public class PaletteTests
{
	[Fact]
	public void AWinPastAStarGoalOffersThePaletteAndSwitchKeepsIt()
	{
		// 16 stars saved; winning level 1 with its three stars crosses the goal of 17 (palette 2)
		var host = Play.Start("Title", false, false, Play.Int("Language Selected", 1), Play.Int("PlayerIsOnLevel", 20), Play.Float("Neutral Y", -1f),
			Play.Int("Player left off at", 1), Play.Int("StarScore Level2", 3), Play.Int("StarScore Level3", 3), Play.Int("StarScore Level4", 3),
			Play.Int("StarScore Level5", 3), Play.Int("StarScore Level6", 3), Play.Int("StarScore Level7", 1));
		host.Wait(3f);
		// With "Player left off at" 1, Continue then No starts level 1.
		host.Command("click Continue Button");
		host.Wait(1f);
		host.Command("click No Button");
		host.Wait(3f);
		var game = Host.Find<dogGameScript>();
		// Full points win the level; with three stars this takes the total from 16 to 19.
		game.points = game.maxPoints;
		host.Wait(3f);
		string screen = host.Show();
		Assert.Contains("page \"Color Unlock\"", screen);
		Assert.Contains("Palette Unlock Name Text: Fire & Ice", screen);
		Color[] fireAndIce = game.colorManager.GrabColorPalette(2);
		// Index 2 of the palette is the colour expected on the blue preview, and index 0 is the
		// background colour checked below.
		Assert.Equal(fireAndIce[2], GameObject.Find("PaletteExample_blue").GetComponent<Renderer>().material.color);

		host.Command("click Switch Button");
		Assert.Equal("Win Page", game.uiManager.currentPage);
		Assert.Equal(2, PlayerPrefs.GetInt("Palette"));
		Assert.Equal(fireAndIce[2], game.matList.blueDot_mat.color);
		Assert.Equal(fireAndIce[0], game.cam.backgroundColor);

		// A second host on the same prefs file shows the palette is loaded from the saved pref.
		var again = new Host(new Options { prefsFile = host.options.prefsFile, scene = "MainLev" });
		again.Start();
		Assert.Equal(fireAndIce[0], Host.Find<dogGameScript>().cam.backgroundColor);
		Play.NoErrors(again);
	}

	[Fact]
	public void OnlyAGoalTheTotalCrossesUnlocks()
	{
		var host = Play.Start();
		var ui = Host.Find<dogUIManager>();
		// Sets the previous and new totals, runs the check and returns the page with the popup
		// text.
		string After(int from, int to) { ui.oldTotalStarScore = from; ui.totalStarScore = to; ui.CheckForUnlocks(); return ui.currentPage + " " + ui.colorUnlockPopUpText.text; }

		Assert.Equal("Color Unlock Fire & Ice", After(16, 17));
		// Starting at 17 crosses no goal, so the page stays on the win page.
		Assert.StartsWith("Win Page", After(17, 19));
		// A jump from 16 to 40 passes 17 and more; the test expects Neon Lights to be named, not
		// Fire & Ice.
		Assert.Equal("Color Unlock Neon Lights", After(16, 40));
		// 0 to 3 reaches no goal.
		Assert.StartsWith("Win Page", After(0, 3));
		Play.NoErrors(host);
	}
}
