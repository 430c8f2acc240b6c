using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine with the example's scenes, driven with the example's commands.
static class Host
{
	public static void Load(string scene)
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel(scene);
		Engine.Tick(Program.Frame);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}
}
