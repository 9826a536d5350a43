// Stand-in for the Unity player's frame loop and the scene it plays.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class Scene
	{
		/// <summary>Every GameObject in the order it was made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly ConcurrentQueue<(string target, string method, string text)> messages =
			new ConcurrentQueue<(string, string, string)>();

		/// <summary>Set by Application.Quit: the player ends.</summary>
		public static bool quit { get; internal set; }

		/// <summary>Empties the scene and the player's state, for a new scene to be built.</summary>
		public static void New()
		{
			objects.Clear();
			behaviours.Clear();
			started.Clear();
			messages.Clear();
			quit = false;
			Time.timeScale = 1;
			Input.Clear();
			AudioSource.played.Clear();
			BluetoothActivity.Restart();
		}

		/// <summary>The first GameObject of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return objects.Find(o => o.name == name);
		}

		/// <summary>Queues a call of the named GameObject's method with one text, from any thread; it is
		/// delivered at the start of the next frame.</summary>
		public static void SendMessage(string target, string method, string text)
		{
			messages.Enqueue((target, method, text));
		}

		/// <summary>One frame: queued messages, Start on behaviours not started yet, FixedUpdate while time
		/// runs, then Update, on enabled behaviours in the order they were added.</summary>
		public static void RunFrame()
		{
			Input.BeginFrame();
			while (messages.TryDequeue(out var message))
			{
				GameObject target = Find(message.target);
				foreach (MonoBehaviour behaviour in target?.components.OfType<MonoBehaviour>() ?? Enumerable.Empty<MonoBehaviour>())
				{
					Call(behaviour, message.method, message.text);
				}
			}
			List<MonoBehaviour> enabled = behaviours.FindAll(b => b.enabled);
			foreach (MonoBehaviour behaviour in enabled)
			{
				if (started.Add(behaviour))
				{
					Call(behaviour, "Start");
				}
			}
			if (Time.timeScale > 0)
			{
				enabled.ForEach(b => Call(b, "FixedUpdate"));
			}
			enabled.ForEach(b => Call(b, "Update"));
		}

		private static void Call(MonoBehaviour behaviour, string method, params object[] args)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, Array.ConvertAll(args, a => a.GetType()), null);
			try
			{
				info?.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, an exception in a script is logged and the frame goes on.
				Debug.Log(e.InnerException);
			}
		}
	}
}
