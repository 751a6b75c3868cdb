/*
 * Checks that the sound mute set on the settings page is saved, shown on the gear and restored by
 * a second host on the same prefs file, without also muting music. Also checks that the stats page
 * lists a bundle's saved times and stars.
 */
using Player;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void SoundToggleIsSavedAppliedAndKeptAfterARestart()
	{
		var host = Play.ToMain(false, Play.Int("PlayerIsOnLevel", 20));
		host.Command("tap SettingsButton");
		host.Wait(2f);
		host.Command("tap SFXMute");
		host.Wait(0.5f); // it toggles as the finger leaves it
		Assert.Equal(1, PlayerPrefs.GetInt("SFXMute"));
		host.Command("tap BackButton");
		Assert.Contains("gear close (muted)", host.Show());

		// Reusing the options keeps the same prefs file, so this is a restart with the saved
		// settings.
		var again = new Host(host.options);
		again.Start();
		Assert.True(Host.Find<dogSoundManager>().mute);
		Assert.False(Host.Find<dogSoundManager>().muteMusic);
	}

	[Fact]
	public void StatsPageListsTheSavedTimesOfABundle()
	{
		var host = Play.ToMain(false, Play.Int("PlayerIsOnLevel", 20), Play.Float("BestScore Level10", 7.5f), Play.Int("StarScore Level10", 2));
		host.Command("tap StatsButton");
		// From the first bundle, the down button goes to Beta.
		host.Command("tap StatsBundleDownButton");
		host.Wait(1f);
		string screen = host.Show();
		Assert.Contains("Stats BundleTime Header: Beta", screen);
		Assert.Contains("Stats LevelNums Text: 10. | 11. |", screen);
		// Level 11 has no saved time and lists 0 sec.
		Assert.Contains("Stats LevelTimes Text: 7.5  sec | 0  sec |", screen);
		// The bundle total is level 10's 7.5, the only time saved in Beta.
		Assert.Contains("Stats BundleTime Text: 7.5 sec", screen);
		Assert.Contains("stars: 2\n", screen);
		Assert.Contains("StatsBundleUpButton, StatsBundleDownButton", screen);
	}
}
