// Stand-in for the Unity engine's runtime services: time, input, application, log, random numbers,
// player prefs, sound, animation, cameras and canvases.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	/// <summary>A named placeholder: the art is missing.</summary>
	public class Sprite : Object
	{
	}

	/// <summary>A named placeholder: the sound is missing.</summary>
	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip playing now, or null.</summary>
		public string playing { get; private set; }

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	/// <summary>The speaker: each clip played is recorded.</summary>
	public class AudioSource : Behaviour
	{
		public static readonly List<string> played = new List<string>();

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			played.Add(clip.name);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>Frames are 0.02 s apart, scaled by timeScale.</summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>A press by the host: GetKeyDown is true during the next frame.</summary>
		public static void Press(KeyCode key)
		{
			lock (pressed) pressed.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		internal static void BeginFrame()
		{
			down.Clear();
			lock (pressed)
			{
				down.UnionWith(pressed);
				pressed.Clear();
			}
		}

		internal static void Clear()
		{
			lock (pressed) pressed.Clear();
			down.Clear();
		}
	}

	public enum SystemLanguage
	{
		English,
		Korean
	}

	public static class Application
	{
		/// <summary>Korean when the process's language (LANG) is Korean.</summary>
		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ko") ? SystemLanguage.Korean : SystemLanguage.English; }
		}

		public static void Quit()
		{
			Scene.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	/// <summary>Kept in a file in the working folder, so values outlive a restart.</summary>
	public static class PlayerPrefs
	{
		private const string FILE = "PlayerPrefs.txt";

		public static string GetString(string key)
		{
			return Read().TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(FILE, prefs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
		}

		private static Dictionary<string, string> Read()
		{
			if (!File.Exists(FILE))
			{
				return new Dictionary<string, string>();
			}
			return File.ReadAllLines(FILE).Select(line => line.Split('='))
				.ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
		}
	}
}
