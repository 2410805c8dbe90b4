// Stand-in for the Unity engine, written from what the scripts in src/ call; not Unity's code.
// Objects, GameObjects and components of the current scene.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>Unity's scripts use an object as a bool to test for null or destroyed.</summary>
		public static implicit operator bool(Object obj) => (object)obj != null && !obj.destroyed;

		/// <summary>Copies a GameObject with its components into the current scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity also takes a Component here; in this stub anything but a GameObject fails this
			// cast.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components)
			{
				// Unity copies serialized fields and points references inside the copy at its own
				// parts; this shallow copy keeps each reference, so a field that pointed at the
				// source's component still does.
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is Behaviour behaviour) behaviour.awakeDone = behaviour.startDone = false;
				copy.components.Add(clone);
			}
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);

		/// <summary>Takes the object out of the scene at the end of the frame, after the given seconds.</summary>
		public static void Destroy(Object obj, float t) => PlayerLoop.Destroy(obj, t);

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			SceneManager.objects.Add(this);
		}

		/// <summary>
		/// Only a flag in this stub; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component)) return component;
			return null;
		}

		public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method of that name, public or not, on each component.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				PlayerLoop.Call(component, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			SceneManager.objects.FindAll(o => o.activeSelf && !o.destroyed && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		internal bool awakeDone;
		internal bool startDone;

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

		public static void print(object message) => Console.WriteLine(message);
	}

	public sealed class Coroutine
	{
		internal System.Collections.IEnumerator routine;
		internal MonoBehaviour owner;
		internal Coroutine waitFor;
		internal int frame;
		internal bool done;
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public Vector3 eulerAngles { get; set; }

		public Quaternion rotation
		{
			get => new Quaternion { eulerAngles = eulerAngles };
			set => eulerAngles = value.eulerAngles;
		}

		public Vector3 forward
		{
			get
			{
				float pitch = eulerAngles.x * Mathf.Deg2Rad, yaw = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			eulerAngles = new Vector3((pitch + 360f) % 360f, (yaw + 360f) % 360f, 0f);
		}
	}
}
