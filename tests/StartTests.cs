/*
 * Starts at the Title scene, checks that MainLev loads within 1.5 seconds, then checks the
 * language page shows without errors.
 */
using Player;
using Xunit;

public class StartTests
{
	[Fact]
	public void TitleScreenOpensMainLevOnTheLanguagePage()
	{
		var host = Play.Start("Title");
		Assert.StartsWith("scene Title", host.Show());
		host.Wait(1.5f);
		Assert.Equal("MainLev", host.sceneName);
		host.Wait(2f);
		// Two more seconds let the UI reach its first page.
		Assert.Equal("Start Language Page", Host.Find<dogUIManager>().currentPage);
		string screen = host.Show();
		Assert.Contains("Language3 Button", screen);
		Assert.DoesNotContain("error:", screen);
	}
}
