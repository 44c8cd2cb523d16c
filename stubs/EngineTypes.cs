// Stand-in for the Unity engine's value types and services (UnityEngine): vectors, quaternions,
// colours, time, debug, application, screen, player preferences, resources and the blank assets.
// Only the members the game calls, plus what the player needs to set them up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		/// <summary>
		/// Unlike Unity's Vector3.Lerp, t is not clamped to 0..1 here, so t = 1.5 overshoots past
		/// b.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
	}

	/// <summary>Kept as Euler angles in degrees: enough for the game's rotations and tweens.</summary>
	public struct Quaternion
	{
		Vector3 m_Euler;
		public static Quaternion Euler(Vector3 euler) => new Quaternion { m_Euler = euler };
		public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));
		/// <summary>
		/// Gives back the angles as they were passed; Unity normalises them, so Euler(0, 0, -90)
		/// reads as z = 270 there but -90 here.
		/// </summary>
		public Vector3 eulerAngles => m_Euler;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		/// <summary>
		/// t is not clamped here, unlike Unity's Color.Lerp, which clamps it to 0..1.
		/// </summary>
		public static Color Lerp(Color x, Color y, float t) =>
			new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Mathf
	{
		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		public static bool multiTouchEnabled { get; set; }
	}

	public static class Debug
	{
		/// <summary>False, as in the release build players have, unless a test sets it.</summary>
		public static bool isDebugBuild { get; set; }
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public enum SystemLanguage
	{
		Arabic, Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Italian,
		Japanese, Korean, Portuguese, Russian, Spanish, Unknown
	}

	public static class Application
	{
		/// <summary>Follows the machine's locale (LANG and the like).</summary>
		public static SystemLanguage systemLanguage
		{
			get {
				CultureInfo c = CultureInfo.CurrentUICulture;
				switch (c.TwoLetterISOLanguageName) {
				case "ja": return SystemLanguage.Japanese;
				case "zh": return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK")
					? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				case "ko": return SystemLanguage.Korean;
				case "es": return SystemLanguage.Spanish;
				case "de": return SystemLanguage.German;
				case "fr": return SystemLanguage.French;
				case "ru": return SystemLanguage.Russian;
				case "it": return SystemLanguage.Italian;
				case "pt": return SystemLanguage.Portuguese;
				case "ar": return SystemLanguage.Arabic;
				case "en": return SystemLanguage.English;
				default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>
		/// Only prints the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("URL opened: " + url);
	}

	public static class Screen
	{
		/// <summary>A 9:16 phone unless set.</summary>
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}

	/// <summary>
	/// Kept in a file: the path in the environment variable PLAYERPREFS_FILE, else
	/// playerprefs.prefs in the working folder. Save writes it, as does quitting.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;

		public static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.prefs";

		static Dictionary<string, string> Values
		{
			get {
				if (s_Values == null) {
					s_Values = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) {
								s_Values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
							}
						}
					}
				}
				return s_Values;
			}
		}

		/// <summary>Forgets what was read, so the next access reads the file again (a new launch).</summary>
		public static void Reload() => s_Values = null;

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) => Values.Remove(key);
		public static void SetInt(string key, int value) => Values[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Values[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => Values[key] = "s" + value;

		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) =>
			Values.TryGetValue(key, out string v) && v[0] == 'f' ? float.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") =>
			Values.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : defaultValue;

		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(dir);
			File.WriteAllLines(path, Values.OrderBy(kv => kv.Key, StringComparer.Ordinal)
				.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
		}
	}

	/// <summary>Gives a blank texture named by the path.</summary>
	public static class Resources
	{
		/// <summary>
		/// Any path gives a new texture here; Unity returns null when no resource is found at the
		/// path.
		/// </summary>
		public static Object Load(string path) => new Texture2D { name = path };
	}

	// Blank placeholders for the art and sound: a name and nothing else.
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class Coroutine : YieldInstruction { }

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		public AudioClip clip { get => m_Clip; set => m_Clip = value; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets the flag, so isPlaying stays true until Stop; in Unity it turns false
		/// when a non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}

namespace UnityEngine.Audio
{
	/// <summary>Exposed parameters by name; a cleared one reads as the snapshot's 0 dB.</summary>
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> m_Values = new Dictionary<string, float>();
		public bool SetFloat(string name, float value) { m_Values[name] = value; return true; }
		public bool ClearFloat(string name) => m_Values.Remove(name) || true;
		/// <summary>
		/// Returns true for any name, with 0 for one never set; Unity's GetFloat returns false for
		/// a name that is not an exposed parameter.
		/// </summary>
		public bool GetFloat(string name, out float value)
		{
			value = m_Values.TryGetValue(name, out float v) ? v : 0f;
			return true;
		}
	}
}
