// The tests' base: a fresh engine with the example's scenes, played by the host's own commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		PlayerController.Restarting();
		EngineHost.Reset();
		Scenes.RegisterAll();
	}

	/// <summary>Loads a scene as the host does and runs its first frame.</summary>
	protected static void Load(string scene)
	{
		EngineHost.LoadScene(scene);
		EngineHost.Step();
	}

	/// <summary>One host command: "tap PATH", "wait 2", "drag PATH DX DY", "send PATH METHOD DATA".</summary>
	protected static void Do(params string[] commands)
	{
		foreach (string c in commands)
			Program.Do(c);
	}

	/// <summary>Runs host commands and gives back what the host printed meanwhile.</summary>
	protected static string Output(params string[] commands)
	{
		System.IO.StringWriter w = new System.IO.StringWriter();
		System.IO.TextWriter old = System.Console.Out;
		System.Console.SetOut(w);
		try { Do(commands); }
		finally { System.Console.SetOut(old); }
		return w.ToString();
	}

	protected static GameObject Find(string path)
	{
		GameObject go = EngineHost.Find(path);
		Assert.True(go != null, "no object " + path);
		return go;
	}

	/// <summary>The text a player reads on that object: a label, a text mesh or a GUI text.</summary>
	protected static string Text(string path)
	{
		GameObject go = Find(path);
		if (go.GetComponent<UILabel>() != null)
			return go.GetComponent<UILabel>().text;
		if (go.GetComponent<TextMesh>() != null)
			return go.GetComponent<TextMesh>().text;
		return go.GetComponent<GUIText>().text;
	}
}
