// Stand-in for Unity's engine (not Unity's code): the objects and components the scripts in src/ use,
// with only the members they call. Nothing is drawn or heard; the example host prints what they hold.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Removes a GameObject at the end of the frame once t seconds have passed.</summary>
		public static void Destroy (Object obj, float t = 0)
		{
			if (obj is GameObject target)
				target.destroyAt = Math.Min(target.destroyAt, Time.time + t);
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal float destroyAt = float.MaxValue;

		/// <summary>A new object belongs to the scene being loaded.</summary>
		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent (Type type) => components.Find(type.IsInstanceOfType);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent (Type type) => gameObject.GetComponent(type);
	}

	/// <summary>Objects have no parents here, so local and world position are the same.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 localPosition { get => position; set => position = value; }

		public void Rotate (float x, float y, float z) =>
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; the engine resumes it after later Updates.</summary>
		public void StartCoroutine (IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Texture2D : Object { }

	public class Font : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
		public Font font;
	}

	public class AudioClip : Object { }

	/// <summary>Play records the clip for the host; a placeholder clip plays until the frame ends.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		int playedFrame = -1;

		public bool isPlaying => playedFrame == Engine.frameCount;

		public void Play ()
		{
			playedFrame = Engine.frameCount;
			Engine.sounds.Add(clip == null ? "(no clip)" : clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
