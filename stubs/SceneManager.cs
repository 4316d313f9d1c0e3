// Stand-in for Unity's scene loading: a scene's objects are built by the host's SceneManager.Build.
using System;

namespace UnityEngine.SceneManagement;

public struct Scene {

	public string name;
}

public static class SceneManager {

	// Host call: builds the named scene's objects, wired as the scene would wire them.
	public static Action<string> Build;
	static string active;

	public static Scene GetActiveScene() => new Scene { name = active };

	// Drops the current scene's objects, coroutines and delayed destroys, then builds the named one.
	public static void LoadScene(string sceneName)
	{
		Engine.Objects.Clear();
		Engine.Routines.Clear();
		Engine.Later.Clear();
		active = sceneName;
		Console.WriteLine("Scene " + sceneName + " loaded");
		Build(sceneName);
	}
}
