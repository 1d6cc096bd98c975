// Stand-in for the rest of Unity's API that the scripts call: maths structs, Time, Random, Debug,
// Application, PlayerPrefs (kept in a file), coroutine yields, GUI, audio, Animator, BoxCollider,
// TextMesh, TextAsset and WWW.EscapeURL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		public static float deltaTime { get { return Player.FrameTime; } }
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		// The int form leaves out max.
		public static int Range(int min, int max) { return min >= max ? min : _random.Next(min, max); }
		// The float form takes its bounds either way round.
		public static float Range(float min, float max) { return min + (max - min) * (float)_random.NextDouble(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
		ChineseTraditional, Unknown
	}

	public static class Application
	{
		// The device's language, from the process's UI culture; English when it has none.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo _c = CultureInfo.CurrentUICulture;
				while (!_c.IsNeutralCulture && !_c.Parent.Equals(CultureInfo.InvariantCulture)) _c = _c.Parent;
				SystemLanguage _language;
				string _name = new string(_c.EnglishName.Where(char.IsLetter).ToArray());
				return Enum.TryParse(_name, out _language) ? _language : SystemLanguage.English;
			}
		}

		/// <summary>
		/// A fixed string here, unlike Unity, where it gives the application version set in the
		/// project's player settings.
		/// </summary>
		public static string version { get { return "1.0.0"; } }

		/// <summary>
		/// This only prints the address through Player.Print, unlike Unity, which opens it in the
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Player.Print("OpenURL " + url); }

		public static void LoadLevel(string name) { Player.RequestLoad(name, null); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation _operation = new AsyncOperation();
			Player.RequestLoad(name, _operation);
			return _operation;
		}

		public static void Quit()
		{
			Player.Print("Quit");
			Player.Quitting = true;
		}
	}

	// Kept in Player.PrefsFile, written on every change.
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> _values = new Dictionary<string, string>();

		internal static void Load()
		{
			_values = File.Exists(Player.PrefsFile)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Player.PrefsFile))
				: new Dictionary<string, string>();
		}

		private static void Set(string key, string value)
		{
			_values[key] = value;
			File.WriteAllText(Player.PrefsFile, JsonSerializer.Serialize(_values));
		}

		private static string Get(string key, string type)
		{
			string _value;
			return _values.TryGetValue(key, out _value) && _value.StartsWith(type) ? _value.Substring(2) : null;
		}

		public static bool HasKey(string key) { return _values.ContainsKey(key); }

		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string _v = Get(key, "i:");
			return _v == null ? defaultValue : int.Parse(_v, CultureInfo.InvariantCulture);
		}
		public static float GetFloat(string key)
		{
			string _v = Get(key, "f:");
			return _v == null ? 0 : float.Parse(_v, CultureInfo.InvariantCulture);
		}
		public static string GetString(string key)
		{
			return Get(key, "s:") ?? string.Empty;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	// A blank placeholder: a name and a length, no sound.
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool playOnAwake = true;
		private double _end = -1;

		public bool isPlaying { get { return Player.Time < _end; } }

		public void Play()
		{
			_end = loop ? double.MaxValue : Player.Time + (clip == null ? 0 : clip.length);
		}

		internal override void Enabled()
		{
			if (playOnAwake && clip != null) Play();
		}
	}

	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	// A click reaches an object only while its BoxCollider is enabled.
	public class BoxCollider : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	// Immediate mode: what OnGUI draws is kept for the frame; a button is true once after it is pressed.
	public static class GUI
	{
		public static void Label(Rect position, string text) { Player.GuiLine("gui " + text); }

		public static bool Button(Rect position, string text)
		{
			Player.GuiLine("gui button: " + text);
			return Player.GuiPressed(text);
		}
	}

	public static class WWW
	{
		// Spaces become "+".
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}
