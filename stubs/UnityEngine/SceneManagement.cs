// Stand-in for the Unity engine's SceneManagement. The engine's scenes are not written: LoadScene empties
// the scene at the end of the frame and hands its name to sceneLoaded, whose handler builds its objects.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		static string doZaladowania;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName)
		{
			doZaladowania = sceneName;
		}

		internal static void LoadPending()
		{
			if (doZaladowania == null)
				return;
			string nazwa = doZaladowania;
			doZaladowania = null;
			PlayerLoop.Clear();
			sceneLoaded?.Invoke(new Scene { name = nazwa }, LoadSceneMode.Single);
		}
	}
}
