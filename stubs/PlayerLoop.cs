// Stand-in for the Unity engine, written from what the scripts in src/ call; not Unity's code.
// The frame loop that the host and the tests call, and the scene that it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float delay)> doomed = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;

		/// <summary>What the scripts threw: Unity logs an exception and goes on with the frame.</summary>
		public static readonly List<string> errors = new List<string>();

		/// <summary>
		/// One frame: Awake and Start where due, FixedUpdate (not while time is frozen), Update, the
		/// coroutines, the objects destroyed by now, OnGUI, then a level load asked for during the frame.
		/// </summary>
		public static void Frame(float step)
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			List<Behaviour> all = Behaviours();
			foreach (Behaviour behaviour in all)
				if (!behaviour.awakeDone && behaviour.gameObject.activeSelf)
				{
					behaviour.awakeDone = true;
					Call(behaviour, "Awake");
				}
			foreach (Behaviour behaviour in all)
				if (!behaviour.startDone && Live(behaviour))
				{
					behaviour.startDone = true;
					if (Call(behaviour, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)behaviour, routine);
				}
			if (Time.timeScale != 0) Send("FixedUpdate");
			Send("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.done || coroutine.frame == frameCount) continue;
				if (!Live(coroutine.owner.gameObject)) coroutine.done = true;
				else if (coroutine.waitFor == null || coroutine.waitFor.done) Step(coroutine);
			}
			coroutines.RemoveAll(c => c.done);
			for (int i = doomed.Count - 1; i >= 0; i--)
			{
				float delay = doomed[i].delay - Time.deltaTime;
				if (delay > 0) { doomed[i] = (doomed[i].obj, delay); continue; }
				Object obj = doomed[i].obj;
				doomed.RemoveAt(i);
				obj.destroyed = true;
				if (obj is GameObject gameObject)
				{
					SceneManager.objects.Remove(gameObject);
					foreach (Component component in gameObject.components) component.destroyed = true;
				}
			}
			GUI.drawn.Clear();
			Send("OnGUI");
			Input.touches.Clear();
			if (Application.levelToLoad != null)
			{
				string level = Application.levelToLoad;
				Application.levelToLoad = null;
				SceneManager.LoadScene(level);
			}
		}

		/// <summary>Forgets the running coroutines and pending destroys, as a scene change does.</summary>
		public static void Clear()
		{
			coroutines.Clear();
			doomed.Clear();
			Input.touches.Clear();
			GUI.drawn.Clear();
		}

		internal static void Destroy(Object obj, float delay) => doomed.Add((obj, delay));

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			coroutine.frame = frameCount;
			try
			{
				if (coroutine.routine.MoveNext()) coroutine.waitFor = coroutine.routine.Current as Coroutine;
				else coroutine.done = true;
			}
			catch (Exception e)
			{
				coroutine.done = true;
				Log(coroutine.owner, "coroutine", e);
			}
		}

		static bool Live(GameObject gameObject) => gameObject.activeSelf && !gameObject.destroyed;

		static bool Live(Behaviour behaviour) => behaviour.enabled && !behaviour.destroyed && Live(behaviour.gameObject);

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject gameObject in SceneManager.objects.ToArray())
				foreach (Component component in gameObject.components)
					if (component is Behaviour behaviour) all.Add(behaviour);
			return all;
		}

		static void Send(string message)
		{
			foreach (Behaviour behaviour in Behaviours())
				if (behaviour.startDone && Live(behaviour))
				{
					// GUI.depth belongs to the script that sets it.
					GUI.depth = 0;
					Call(behaviour, message);
				}
		}

		/// <summary>Calls a message method by name, as Unity does: public, virtual or private.</summary>
		internal static object Call(Component component, string name, object value = null)
		{
			Type type = component.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1) { method = m; break; }
				methods[(type, name)] = method;
			}
			if (method == null) return null;
			try
			{
				return method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Log(component, name, e.InnerException);
				return null;
			}
		}

		static void Log(Component component, string where, Exception e) =>
			errors.Add(component.GetType().Name + "." + where + " on " + component.gameObject.name + ": " + e.GetType().Name + ": " + e.Message);
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Where the current scene's objects are kept.</summary>
	public static class SceneManager
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>Builds a scene by name; the host sets it.</summary>
		public static Action<string> builder;

		public static void LoadScene(string name)
		{
			foreach (GameObject gameObject in objects) gameObject.destroyed = true;
			objects.Clear();
			PlayerLoop.Clear();
			Application.loadedLevelName = name;
			builder?.Invoke(name);
		}
	}
}
