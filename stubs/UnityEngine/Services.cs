// Stand-in for Unity's engine (not Unity's code): time, input, raycasts, the application, saved settings
// and resources, as the scripts in src/ call them. Engine.cs drives them frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Holds what the host fed for the current frame only.</summary>
	public static class Input
	{
		internal static bool mouseUp;
		internal static KeyCode keyDown;
		public static Touch[] touches { get; } = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonUp (int button) => button == 0 && mouseUp;
		public static bool GetKeyDown (KeyCode key) => key != KeyCode.None && key == keyDown;
	}

	/// <summary>The camera looks straight down: a screen point (x, y) lies over the world point (x, z).</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public Ray ScreenPointToRay (Vector3 point) => new Ray(new Vector3(point.x, 1000, point.y), new Vector3(0, -1, 0));
	}

	public static class Physics
	{
		/// <summary>Hits the topmost object whose box, its position and scale seen from above, holds the ray.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			GameObject hit = Engine.objects
				.Where(o => Math.Abs(o.transform.position.x - ray.origin.x) <= o.transform.localScale.x / 2
					&& Math.Abs(o.transform.position.z - ray.origin.z) <= o.transform.localScale.z / 2)
				.OrderByDescending(o => o.transform.position.y).FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	public static class Application
	{
		public static bool runInBackground;

		/// <summary>The scene is loaded at the end of the current frame.</summary>
		public static void LoadLevel (string name) => Engine.pendingScene = name;
		public static void Quit () => Engine.quit = true;
		public static void OpenURL (string url) => Engine.openedURL = url;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	/// <summary>
	/// Settings kept in a file beside the program, one "key=value" a line, strings in quotes; a missing key
	/// reads as 0, "" or the default given.
	/// </summary>
	public static class PlayerPrefs
	{
		public static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values ()
		{
			if (values == null)
			{
				values = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string key = line.Substring(0, line.IndexOf('=')), value = line.Substring(key.Length + 1);
						values[key] = value.StartsWith("\"") ? value.Substring(1, value.Length - 2) : (object)int.Parse(value);
					}
			}
			return values;
		}

		static void Set (string key, object value)
		{
			Values()[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + (pair.Value is string ? "\"" + pair.Value + "\"" : pair.Value)));
		}

		public static void SetInt (string key, int value) => Set(key, value);
		public static void SetString (string key, string value) => Set(key, value);
		public static int GetInt (string key) => Values().TryGetValue(key, out object value) && value is int number ? number : 0;
		public static string GetString (string key, string defaultValue = "") =>
			Values().TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		public static bool HasKey (string key) => Values().ContainsKey(key);

		public static void DeleteAll ()
		{
			Values().Clear();
			File.Delete(path);
		}
	}

	/// <summary>Loads a Font (.ttf) or Material (.mat) named after the file under Resources/ beside the program.</summary>
	public static class Resources
	{
		public static Object Load (string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (type == typeof(Font) ? ".ttf" : ".mat"));
			if (!File.Exists(file))
				return null;
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}
}
