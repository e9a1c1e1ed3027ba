/*
 * Stand-in for Unity's runtime services: Application, PlayerPrefs, Input, Time, Screen, Camera,
 * Debug, Random, Cursor, WWW. Not Unity: plain replacements. The screen is 480 x 800 pixels, and
 * Camera.main is one orthographic camera at z -10, centred on the origin, showing 100 pixels a
 * world unit. A frame lasts 1/30 s. PlayerPrefs live in a file under persistentDataPath, so they
 * last from one run to the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Application
	{
		/// <summary>A setting: the editor by default, the scripts' editor path.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;

		/// <summary>A setting: where preferences, photos and screenshots are kept.</summary>
		public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data");

		public static int loadedLevel { get; internal set; }

		/// <summary>Happens at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open URL " + url);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Print("quit");
		}

		public static void CaptureScreenshot(string filename)
		{
			Engine.SavePlaceholderImage(filename);
			Engine.Print("screenshot " + filename);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

		/// <summary>Each value is kept typed: "i:" before an int, "s:" before a string.</summary>
		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values.Clear();
					if (File.Exists(FilePath))
					{
						foreach (string[] pair in File.ReadAllLines(FilePath).Select(line => line.Split('\t', 2)))
						{
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string value) && value.StartsWith("i:") ? int.Parse(value.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string value) && value.StartsWith("s:") ? value.Substring(2) : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set(key, "s:" + value);
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	/// <summary>The finger and the keys, as the host (Engine.Press, Drag, Release, HoldKey) feeds them.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.finger == Engine.Finger.Down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Engine.finger == Engine.Finger.Lifted;
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime => 1f / Engine.FramesPerSecond;

		public static float time => (float)Engine.FrameCount / Engine.FramesPerSecond;
	}

	public static class Screen
	{
		public static int width => 480;

		public static int height => 800;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3((position.x - Screen.width / 2f) / 100, (position.y - Screen.height / 2f) / 100, position.z - 10);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * 100 + Screen.width / 2f, position.y * 100 + Screen.height / 2f, position.z + 10);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log " + (message ?? "Null"));
		}
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public class WWW
	{
		/// <summary>Form encoding, as .NET gives it: a space becomes '+'.</summary>
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
