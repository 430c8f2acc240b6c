/*
 * Loads a scene by name and quits the application.
 */
using UnityEngine;

public enum SceneType
{
	LoginScene
}

public class AppScene
{
	public static void Load(SceneType type, bool reload)
	{
		// The scene name is the enum name without "Scene", so LoginScene loads "Login".
		Application.LoadLevel(type.ToString().Replace("Scene", string.Empty));
	}
}

public class AppMaster
{
	public static void ForceQuit()
	{
		Application.Quit();
	}
}
