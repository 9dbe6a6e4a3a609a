// Stand-in for the Unity engine: only the members that are called; it draws nothing.
using System;
using System.Collections.Generic;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// True for any non-null reference, whereas Unity's operator also gives false for destroyed
		/// objects.
		/// </summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public bool activeSelf = true;
		/// <summary>
		/// Only sets the flag, whereas Unity also runs OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Component GetComponent(Type type) => gameObject.components.Find(type.IsInstanceOfType);
		// The stand-in has no hierarchy: only the object itself, where Unity looks first.
		public Component GetComponentInChildren(Type type) => GetComponent(type);
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Canvas : Behaviour { }
	public class RectTransform : Component { public Vector2 sizeDelta; }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			if (rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
				throw new ArgumentException("Could not create sprite: the rect lies outside the texture");
			return new Sprite();
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
		/// <summary>
		/// Exact comparison, unlike Unity, which treats colours within a tiny distance of each
		/// other as equal.
		/// </summary>
		public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(Color x, Color y) => !(x == y);
	}

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public float intensity;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	/// <summary>
	/// Plain writable fields that code here advances, whereas in Unity they are read-only and set
	/// by the engine.
	/// </summary>
	public static class Time { public static float time, deltaTime; }
	public static class Application { public static string streamingAssetsPath; }
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
	public static class Screen { public static int sleepTimeout = SleepTimeout.SystemSetting; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Random
	{
		static System.Random source = new System.Random();
		public static float value => (float)source.NextDouble();
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public RectTransform rectTransform = new RectTransform();
	}

	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite overrideSprite; }
	public class RawImage : Graphic { public Texture texture; }
	public class Slider : Behaviour { public float value; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData));
	}
}
