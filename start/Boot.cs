// The start: plays the engine's part. It registers every scene and prefab the game's code loads, then opens the
// first scene, the main menu.
using UnityEngine;

public static class Boot
{
	public static void Init()
	{
		EngineHost.Reset();
		MenuScene.Register();
		MapScenes.Register();
		BattleScenes.Register();
		SpellPrefabs.Register();
		EngineHost.LoadScene("mainMenu");
		EngineHost.Frame();
	}
}
