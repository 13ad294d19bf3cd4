// The host's part: starts the game at the splash and plays it from typed commands, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		// Launch clears all engine state and builds scene 0, which Register has just set to the
		// splash, so Register must run first.
		Engine.Launch(0);
		Console.WriteLine("Commands: E | Space | take | throw | jump | Vertical|Horizontal|mX|mY VALUE | click OBJECT METHOD | wait SECONDS | look | quit; # comments");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			// look runs no frame; wait N runs Math.Round(N / 0.02) frames, so wait 1 runs 50.
			if (words[0] == "look")
				Look();
			else if (words[0] == "wait")
				Engine.Run(float.Parse(words[1]));
			else
			{
				// Every other command runs exactly one frame. A value sets an axis that stays
				// until it is set again. A bare word is pressed only for that frame, because Frame
				// clears the pressed set at its end.
				if (words[0] == "click")
					Engine.Click(words[1], words[2]);
				else if (words.Length > 1)
					Engine.axes[words[0]] = float.Parse(words[1]);
				else
					Engine.Press(words[0]);
				Engine.Frame();
			}
		}
	}

	/// <summary>Prints each active object with its place and what it shows.</summary>
	static void Look()
	{
		Console.WriteLine($"time {Time.time:0.00}, skybox {RenderSettings.skybox}");
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
		{
			string shown = $"{g.name} {g.transform.position}";
			if (g.GetComponent<Text>() is Text text)
				shown += $" text \"{text.text}\" alpha {text.color.a:0.00}";
			if (g.GetComponent<Image>() is Image image)
				shown += $" sprite {image.sprite}";
			if (g.GetComponent<Animator>() is Animator animator)
				shown += $" animator {animator.trigger}";
			if (g.GetComponent<AudioSource>() is AudioSource audio)
				shown += $" audio {audio.clip}{(audio.isPlaying ? " playing" : "")}{(audio.oneShot != null ? " oneshot " + audio.oneShot : "")}";
			Console.WriteLine(shown);
		}
	}
}
