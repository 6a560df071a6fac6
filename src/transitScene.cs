using UnityEngine;

/// <summary>
/// Scene switch: replaces the current scene with the named one.
/// </summary>
public static class transitScene
{
	public static void go(string scene)
	{
		Application.LoadLevel(scene);
	}
}
