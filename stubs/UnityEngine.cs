// Stand-in for the Unity engine: not the engine, only what the game's scripts call, plus what lets the start and the tests play the engine's part.
// PlayerPrefs are kept in memory; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static readonly List<Object> keptOnLoad = new List<Object>();

		public static void DontDestroyOnLoad(Object target)
		{
			keptOnLoad.Add(target);
		}
	}

	public class GameObject : Object
	{
		readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		// As the engine does: the new component gets its Awake at once.
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Call(component, "Awake");
			return component;
		}

		// Calls that method of each component, as the engine does with Start.
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour component in components.ToArray())
				Call(component, methodName);
		}

		static void Call(MonoBehaviour component, string methodName)
		{
			component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject;

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}
}
