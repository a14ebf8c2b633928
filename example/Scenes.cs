// Registers a builder for every scene the scripts load; the list's order gives the indexes LoadLevel(int) uses.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		if (EngineHost.SceneList.Contains("Cover"))
			return;
		EngineHost.RegisterScene("Cover", Menus.Cover);
		EngineHost.RegisterScene("MainMenu", Menus.MainMenu);
		EngineHost.RegisterScene("intro", Menus.Intro);
		EngineHost.RegisterScene("intro2", Menus.Intro2);
		for (int n = 1; n <= 20; n++)
		{
			int level = n;
			EngineHost.RegisterScene("Level" + n, () => Levels.Build(level));
		}
		// After Level20 PlayNextLevel counts on to "Level21": the final scene.
		EngineHost.RegisterScene("Level21", Menus.Final);
		EngineHost.RegisterScene("MultiplayerLobby", Menus.MultiplayerLobby);
		EngineHost.RegisterScene("Help", Menus.Help);
		for (int i = 0; i < Menus.Skirmishes.Length; i++)
		{
			int map = i;
			EngineHost.RegisterScene(Menus.Skirmishes[i][0], () => Levels.Skirmish(map));
		}
		EngineHost.RegisterScene(Menus.MultiplayerLevel, () => Levels.Multiplayer(Menus.MultiplayerLevel));
	}
}
