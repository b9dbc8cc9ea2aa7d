// Stand-in for the Unity engine: plain values, maths, random numbers, saved preferences and URL
// escaping, as far as src/ uses them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);

		public static float Ceil(float f) => (float)Math.Ceiling(f);

		// Halves go to the even number, as in Unity.
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// min included, max excluded.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	// Kept in the file PlayerPrefs.txt in the working folder, one "key=value" line each, so that a
	// later run finds what an earlier one saved.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static int GetInt(string key) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;

		public static float GetFloat(string key) => values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0f;

		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(file);
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class WWW
	{
		// URL-encodes UTF-8 text.
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
