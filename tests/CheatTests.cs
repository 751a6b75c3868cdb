/*
 * Opens a level from the main page twice from the same saved progress, first with cheats on and
 * then off. It expects key K to win only with cheats on. With cheats on, it expects key R to clear
 * the saved level and best time and return to the language page.
 */
using Player;
using UnityEngine;
using Xunit;

public class CheatTests
{
	[Fact]
	public void WithCheatsKWinsAndRResetsWithoutThemKDoesNothing()
	{
		var host = Play.ToMain(true, Play.Int("PlayerIsOnLevel", 20));
		host.Command("tap LevelSelectDot(Clone)");
		host.Wait(3f);
		host.Command("key K");
		host.Wait(1f);
		Assert.True(Host.Find<dogGameScript>().win);
		Assert.True(PlayerPrefs.GetFloat("BestScore Level1") > 0f);
		host.Command("key R");
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerIsOnLevel"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("BestScore Level1"));
		Assert.Equal("Start Language Page", Host.Find<dogUIManager>().currentPage);

		host = Play.ToMain(false, Play.Int("PlayerIsOnLevel", 20));
		host.Command("tap LevelSelectDot(Clone)");
		host.Wait(3f);
		host.Command("key K");
		host.Wait(1f);
		Assert.False(Host.Find<dogGameScript>().win);
		Play.NoErrors(host);
	}
}
