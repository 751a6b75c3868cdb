// Stand-in for the Unity engine: SceneManager. The player swaps the scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static string pending;
		public static void LoadScene(string sceneName) { pending = sceneName; }
	}
}
