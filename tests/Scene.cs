using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on fresh saved values, with what the engine writes captured.</summary>
public abstract class Scene
{
	protected readonly StringWriter log = new StringWriter();

	protected Scene()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("selected_car", "taxi1");
		Input.axes.Clear();
		Console.SetError(log);
	}

	protected static void Run(params string[] commands)
	{
		foreach(string command in commands)
		{
			Assert.Equal("", Engine.Run(command));
		}
	}

	protected static bool Drawn(string text) => GUI.drawn.Any(d => d.text == text);

	protected static bool Shown(string name) => GameObject.Find(name) != null;
}
