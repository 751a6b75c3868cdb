using System.IO;
using System.Linq;
using Player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player on a fresh prefs file, optionally holding saved progress, as a player would find it.
static class Play
{
	public static Host Start(string scene = "MainLev", bool android = false, bool cheats = false, params string[] prefs)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs);
		var host = new Host(new Options { prefsFile = file, scene = scene, android = android, cheats = cheats });
		host.Start();
		return host;
	}

	// MainLev with saved progress, through the title page's Level Select (No to the controls prompt) to the main page
	public static Host ToMain(bool cheats, params string[] prefs)
	{
		var host = Start("MainLev", false, cheats, new[] { Int("Language Selected", 1), Float("Neutral Y", -1f) }.Concat(prefs).ToArray());
		host.Wait(2.5f);
		host.Command("click LevelSelect Button");
		host.Wait(1.5f);
		host.Command("click No Button");
		host.Wait(3f);
		return host;
	}

	public static string Int(string key, int value) { return "int\t" + key + "\t" + value; }
	public static string Float(string key, float value) { return "float\t" + key + "\t" + value.ToString(System.Globalization.CultureInfo.InvariantCulture); }

	public static void NoErrors(Host host)
	{
		Assert.DoesNotContain("error:", host.Show());
	}
}
