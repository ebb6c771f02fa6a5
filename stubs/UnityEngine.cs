// A plain stand-in for the Unity engine: what the scripts and the host use.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;
		public string tag => gameObject.tag;
	}

	public class MonoBehaviour : Component {}
	public class Collider : Component {}
	public class SpriteRenderer : Component {}
	public class Collision : Component {}

	public class GameObject
	{
		public static List<GameObject> scene = new();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform = new();
		public List<Component> components = new();

		public GameObject(string name = null)
		{
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
		/// <summary>
		/// A tag that was never defined just matches nothing and gives null here, whereas Unity
		/// throws for a tag missing from its tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				IEnumerator routine = method?.Invoke(component, value == null ? null : new[] { value }) as IEnumerator;
				// A returned IEnumerator is stepped to its end at once, so its yields wait for
				// nothing, unlike a Unity coroutine, whose yields wait for later frames.
				while (routine != null && routine.MoveNext()) {}
			}
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Vector3 rotation;

		// About the up axis only.
		public void LookAt(Transform target) => rotation = new Vector3(0, MathF.Atan2(target.position.X - position.X, target.position.Z - position.Z) * 180 / MathF.PI, 0);
	}

	public class Texture
	{
		public byte[] bytes = new byte[0];
	}

	// A failed fetch leaves text empty.
	public class WWW
	{
		public string text = "";
		public Texture texture = new();

		public WWW(string url)
		{
			try
			{
				texture.bytes = new HttpClient().GetByteArrayAsync(url).Result;
				text = Encoding.UTF8.GetString(texture.bytes);
			}
			catch {}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		// A 1/64 s frame, which floats add up exactly.
		public static float deltaTime => timeScale / 64;
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static KeyCode? held;
		public static bool GetKey(KeyCode key) => held == key;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static object levelToLoad;
		public static List<string> handedOn = new();
		public static void LoadLevel(object level) => levelToLoad = level;
		public static void OpenURL(string url) => handedOn.Add("opened " + url);
		public static void Quit() => handedOn.Add("quit");
	}
}

namespace UnityEngine.SceneManagement {}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component {}

	public class RawImage : Component
	{
		public Texture texture;
	}
}
