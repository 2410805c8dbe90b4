// Stand-in for the Unity engine, written from what the scripts in src/ call; not Unity's code.
// No renderer, physics engine or navigation mesh: sound, animation, movement and rays are kept
// as plain values that the scripts and the host can read back.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Shader : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clips started since the host last looked, in order.</summary>
		public static readonly List<AudioClip> started = new List<AudioClip>();

		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			started.Add(clip);
		}

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => started.Add(clip);
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
		public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
	}

	/// <summary>While enabled, moves its object straight toward the destination at its speed, each frame.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasDestination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		void Update()
		{
			if (!hasDestination) return;
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
		}
	}

	public class CharacterController : Component
	{
		public float height = 2f;
		public Vector3 center;
	}

	public enum RenderingPath
	{
		UsePlayerSettings,
		VertexLit,
		Forward,
		DeferredLighting,
		DeferredShading
	}

	public class Camera : Behaviour
	{
		public RenderingPath renderingPath = RenderingPath.UsePlayerSettings;
		public float[] layerCullDistances = new float[32];

		/// <summary>The enabled camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in SceneManager.objects)
					if (gameObject.activeSelf && gameObject.tag == "MainCamera" && gameObject.GetComponent<Camera>() is Camera camera && camera.enabled)
						return camera;
				return null;
			}
		}

		/// <summary>The ray from the camera along its forward.</summary>
		public Ray ViewportPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
	}

	public static class RenderSettings
	{
		public static float fogStartDistance;
		public static float fogEndDistance;
	}

	/// <summary>A sphere around its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that the ray meets within the distance; one that holds the ray's start is not hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject gameObject in SceneManager.objects)
			{
				if (!gameObject.activeSelf || gameObject.destroyed) continue;
				foreach (Collider collider in gameObject.GetComponents(typeof(Collider)))
				{
					Vector3 fromCenter = ray.origin - collider.transform.position;
					float inside = fromCenter.sqrMagnitude - collider.radius * collider.radius;
					if (inside <= 0) continue;
					float along = Vector3.Dot(fromCenter, ray.direction);
					float disc = along * along - inside;
					if (disc < 0) continue;
					float distance = -along - MathF.Sqrt(disc);
					if (distance < 0 || distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance)) continue;
					hitInfo.collider = collider;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.grey;

		/// <summary>Where the texture stands on the screen, in pixels.</summary>
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) => gameObject.activeSelf && enabled && pixelInset.Contains(screenPosition);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute { }
}
