// Stand-in for the Unity engine's time, input, scenes, logging, audio, animation and rendering settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { E, Space }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key.ToString());
	}

	public static class Application
	{
		/// <summary>The scene replaces the current one at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.load = Engine.scenes.FindIndex(s => s.name == name);

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.load = index;
			return Engine.loading = new AsyncOperation();
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float due;

		public WaitForSeconds(float seconds) => due = Time.time + seconds;
	}

	public static class Debug
	{
		static string last;

		/// <summary>Prints a line, unless it equals the one before it.</summary>
		public static void Log(object message)
		{
			if (message?.ToString() != last)
				Console.WriteLine(last = message?.ToString());
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Plays from Play until the clip's length has passed or Stop.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		internal AudioClip oneShot;
		float end;

		public bool isPlaying => clip != null && Time.time < end;

		public void Play() => end = Time.time + clip.length;

		public void Stop() => end = 0;

		public void PlayOneShot(AudioClip clip, float volumeScale) => oneShot = clip;
	}

	public class Animator : Component
	{
		internal string trigger;

		public void SetTrigger(string name) => trigger = name;
	}

	public class Camera : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		internal Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetInt(string name, int value) => ints[name] = value;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}
}
