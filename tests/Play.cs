using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test launches the game afresh in one of the example's scenes and plays it.</summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		Scenes.Register();
	}

	protected static void Launch(int scene)
	{
		Engine.Launch(scene);
		Engine.Frame();
	}

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static Transform Player => GameObject.Find("Player").transform;

	protected static void Press(string name)
	{
		Engine.Press(name);
		Engine.Frame();
	}

	/// <summary>Turns the body by mX and pitches the camera by mY, in one frame.</summary>
	protected static void Turn(float mX, float mY = 0)
	{
		Engine.axes["mX"] = mX;
		Engine.axes["mY"] = mY;
		Engine.Frame();
		Engine.axes["mX"] = Engine.axes["mY"] = 0;
	}

	protected static void Walk(float seconds, string axis = "Vertical", float value = 1)
	{
		Engine.axes[axis] = value;
		Engine.Run(seconds);
		Engine.axes[axis] = 0;
		Engine.Frame();
	}

	protected static void Near(Vector3 a, Vector3 b, float within = 0.1f) => Assert.True(Vector3.Distance(a, b) < within, $"{a} is not near {b}");
}
