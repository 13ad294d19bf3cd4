// Stand-in for the Unity engine (Unity itself is not rebuilt): the host side that loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Example")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		public const double Step = 0.02;
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> pressed = new HashSet<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static int load = -1;
		internal static AsyncOperation loading;
		static double clock;

		/// <summary>Starts the game afresh, as a new launch would, in the given scene.</summary>
		public static void Launch(int scene)
		{
			objects.Clear();
			routines.Clear();
			pressed.Clear();
			axes.Clear();
			Physics.contacts.Clear();
			Time.time = (float)(clock = 0);
			Time.timeScale = 1;
			RenderSettings.skybox = null;
			foreach (var type in typeof(Engine).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
			{
				foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					field.SetValue(null, null);
				type.TypeInitializer?.Invoke(null, null);
			}
			load = -1;
			scenes[scene].build();
		}

		public static void Frame()
		{
			// Each frame advances a fixed 0.02 s times timeScale, so Run(1) is 50 frames. Unity's
			// deltaTime follows real frame time instead.
			Time.deltaTime = (float)(Step * Time.timeScale);
			Time.time = (float)(clock += Step * Time.timeScale);
			foreach (var script in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				if (!script.gameObject.activeInHierarchy)
					continue;
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
				Call(script, "Update");
			}
			foreach (var r in routines.ToList())
			{
				bool waiting = r.routine.Current is WaitForSeconds wait && Time.time < wait.due || r.routine.Current is AsyncOperation op && !op.isDone;
				if (r.owner.gameObject.Gone || !waiting && !Try(r.routine.MoveNext))
					routines.Remove(r);
			}
			Physics.Simulate();
			foreach (var g in objects)
				g.destroyed |= load >= 0 && !g.kept;
			objects.RemoveAll(g => g.Gone);
			if (load >= 0)
			{
				var build = scenes[load].build;
				load = -1;
				build();
				if (loading != null)
					loading.isDone = true;
			}
			pressed.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++)
				Frame();
		}

		/// <summary>Presses a key or a button for the next frame.</summary>
		public static void Press(string name) => pressed.Add(name);

		/// <summary>Calls a public method on a named object's scripts, as a UI Button's onClick does.</summary>
		public static void Click(string name, string method) => Send(GameObject.Find(name), method);

		/// <summary>Calls a method on every script of an object that has it.</summary>
		internal static void Send(GameObject target, string method, params object[] args)
		{
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
				Call(script, method, args);
		}

		internal static object Call(Component target, string method, params object[] args)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object result = null;
			if (m != null)
				Try(() =>
				{
					result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
					return true;
				});
			return result;
		}

		internal static bool Try(Func<bool> f)
		{
			try
			{
				return f();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException)
					e = e.InnerException;
				// Only the type and message go out, through a Debug.Log that drops a line equal to
				// the last. Unity logs an exception as an error with its stack trace.
				Debug.Log(e.GetType().Name + ": " + e.Message);
				return false;
			}
		}
	}
}
