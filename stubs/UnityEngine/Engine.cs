// Stand-in for Unity's player loop (not Unity's code): the host builds and loads scenes, runs simulated
// frames and feeds taps and keys; the engine calls the scripts' Awake, Start and Update and resumes their
// coroutines as Unity does, and keeps what happened (sounds, a URL, a quit) for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Simulated seconds a frame, at a time scale of 1.</summary>
		public const float frameTime = 0.02f;

		/// <summary>Builds the named scene's objects; a scene it doesn't know stays empty.</summary>
		public static Action<string> buildScene = name => { };
		public static string sceneName;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> sounds = new List<string>();
		public static string openedURL;
		public static bool quit;
		public static int frameCount;
		internal static string pendingScene;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}
		static readonly List<Routine> routines = new List<Routine>();

		static IEnumerable<MonoBehaviour> Behaviours () =>
			objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

		static void Call (MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>Drops the old scene's objects and routines, builds the new one and runs every Awake.</summary>
		public static void Load (string name)
		{
			objects.Clear();
			routines.Clear();
			pendingScene = null;
			sceneName = name;
			buildScene(name);
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "Awake");
		}

		public static GameObject Find (string name) => objects.Find(o => o.name == name);

		/// <summary>Runs one frame: Start for new scripts, every Update, due coroutines, removals, then a scene load.</summary>
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				Call(behaviour, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.frame < frameCount && Time.time >= routine.until)
				{
					routines.Remove(routine);
					Resume(routine);
				}
			Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
			foreach (GameObject due in objects.Where(o => o.destroyAt <= Time.time).ToList())
			{
				objects.Remove(due);
				routines.RemoveAll(routine => routine.owner.gameObject == due);
			}
			if (pendingScene != null)
				Load(pendingScene);
		}

		/// <summary>Runs frames until the given simulated seconds have passed.</summary>
		public static void Run (float seconds)
		{
			for (int frames = (int)Math.Round(seconds / frameTime); frames > 0; frames--)
				Frame();
		}

		/// <summary>Releases a tap over the object's centre during the next frame.</summary>
		public static void Tap (GameObject target)
		{
			Input.mousePosition = new Vector3(target.transform.position.x, target.transform.position.z, 0);
			Input.mouseUp = true;
			Frame();
		}

		public static void Press (KeyCode key)
		{
			Input.keyDown = key;
			Frame();
		}

		internal static void Resume (Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			routine.frame = frameCount;
			routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			routines.Add(routine);
		}
	}
}
