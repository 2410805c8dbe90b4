// Stand-in for the Unity engine, written from what the scripts in src/ call; not Unity's code.
// Time, saved values, screen, touches, the GUI pass and the application.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's step times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1f;
	}

	/// <summary>Saved values; Save writes them to a file that the next run reads.</summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		public static string path
		{
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, object> Values => values ??= Read();

		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(kind + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
			}
			File.WriteAllLines(file, lines);
		}

		static Dictionary<string, object> Read()
		{
			Dictionary<string, object> read = new Dictionary<string, object>();
			if (!File.Exists(file)) return read;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t', 3);
				if (parts.Length < 3) continue;
				read[parts[1]] = parts[0] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
					: parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
			}
			return read;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>This frame's touches; the host sets them and the frame clears them.</summary>
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];
	}

	public static class GUI
	{
		/// <summary>What OnGUI drew this frame, with the depth it was drawn at.</summary>
		public static readonly List<(Texture texture, Rect position, int depth)> drawn = new List<(Texture, Rect, int)>();

		public static int depth;

		public static void DrawTexture(Rect position, Texture image) => drawn.Add((image, position, depth));
	}

	public static class Application
	{
		internal static string levelToLoad;

		public static int targetFrameRate = -1;

		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Set by Quit; the host ends.</summary>
		public static bool quit;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) => levelToLoad = name;

		public static void Quit()
		{
			PlayerPrefs.Save();
			quit = true;
		}
	}
}
