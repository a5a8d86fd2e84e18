// Stand-in for the Unity engine: only the members that the game calls, enough to run its code outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		private static List<GameObject> allObjects = new List<GameObject>();

		public string name;
		public Transform transform;
		private bool active = true;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			allObjects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			if (component is Transform)
			{
				components.Remove(transform);
				transform = component as Transform;
			}
			components.Add(component);
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null)
			{
				awake.Invoke(component, null);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return component as T;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return allObjects.FindLast(gameObject => gameObject.name == name && gameObject.active);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		private List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			// Only adds to the new parent's children, unlike Unity, which also removes the
			// transform from its old parent.
			parent.children.Add(this);
		}

		public Transform Find(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// Runs the whole routine at once and ignores what it yields, unlike Unity, which
			// resumes a coroutine over later frames.
			while (routine.MoveNext())
			{
			}
		}

		public void StopCoroutine(string methodName)
		{
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60f;
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator -(Color left, Color right)
		{
			return new Color(left.r - right.r, left.g - right.g, left.b - right.b, left.a - right.a);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public Vector2 position;
		public Vector2 size;

		public Rect(Vector2 position, Vector2 size)
		{
			this.position = position;
			this.size = size;
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// A plain field that the caller sets, unlike Unity, where Camera.main is a read-only
		/// property that finds the camera tagged MainCamera.
		/// </summary>
		public static Camera main;

		public Rect rect;
	}

	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera
	}

	public class Canvas : Component
	{
		public RenderMode renderMode;
	}

	public class AudioSource : Component
	{
		public float pitch = 1f;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) ? (string)value : string.Empty;
		}

		public static void Save()
		{
		}
	}

	public static class Random
	{
	}
}
