// Stands in for the Unity engine: its values, stored preferences, resources, logging and the
// components that show text, colour and sound.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so every run draws the same numbers, unlike Unity, which seeds
		/// differently each run.
		/// </summary>
		static readonly System.Random numbers = new System.Random(1);

		public static float Range (float min, float max)
		{
			return min + (float)numbers.NextDouble() * (max - min);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Values stored by key; a missing key reads 0 or "".
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and lost when the process ends, unlike Unity, which writes them to
		/// disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key)
		{
			return values.TryGetValue(key, out var value) && value is int number ? number : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static string GetString (string key)
		{
			return values.TryGetValue(key, out var value) && value is string text ? text : "";
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear();
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The prefab of that name, or null.
		/// </summary>
		public static Object Load (string path)
		{
			return Engine.assets.Find(a => a.name == path);
		}
	}

	public class TextMesh : Component
	{
		public string text;

		public TextMesh ()
		{
			text = "";
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color;

		public SpriteRenderer ()
		{
			color = new Color(1, 1, 1, 1);
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Prints the object's name instead of playing a clip.
		/// </summary>
		public virtual void Play ()
		{
			Console.WriteLine("Play " + name);
		}
	}
}
