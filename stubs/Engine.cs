// Stand-in for the Unity engine's own part, which the scripts rely on and the start (example/) drives:
// scenes built by build index, the frame loop, Start/Update/OnEnable/OnDisable and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builds each scene's objects, by build index.</summary>
		public static Action[] scenes;
		public static int scene;
		public static bool quit;
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int? pending;
		static bool loading;
		/// <summary>Scaled time since the game started.</summary>
		static double clock;

		class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; }
		static readonly List<Routine> routines = new List<Routine>();

		public static void Print(string line)
		{
			if (!loading) Console.WriteLine(line);
		}

		public static List<GameObject> Shown() => objects.Where(o => o.activeInHierarchy).ToList();

		/// <summary>A fresh game on the given scene.</summary>
		public static void Start(int index)
		{
			Time.scale = 1;
			AudioListener.paused = quit = false;
			clock = 0;
			objects = new List<GameObject>();
			pending = index;
			Load();
		}

		/// <summary>One frame of 0.02 s: Start, Update, coroutines, then a pending scene load.</summary>
		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			StartAll();
			foreach (var b in Behaviours()) if (b.started && b.live) Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (clock >= r.until - 1e-4 && !Step(r)) routines.Remove(r);
			}
			keysUp.Clear();
			if (pending != null) Load();
		}

		/// <summary>The old scene's objects go (OnDisable where they were live), the new one's come and start.</summary>
		static void Load()
		{
			foreach (var o in objects) o.destroyed = true;
			Sync();
			routines.Clear();
			objects = new List<GameObject>();
			scene = pending.Value;
			pending = null;
			loading = true;
			scenes[scene]();
			loading = false;
			Print("scene " + scene + " loaded");
			Sync();
			StartAll();
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void StartAll()
		{
			foreach (var b in Behaviours()) if (!b.started && b.live) { b.started = true; Call(b, "Start"); }
		}

		/// <summary>Calls OnEnable or OnDisable on each script that became live (enabled, on a shown object) or stopped being.</summary>
		internal static void Sync()
		{
			if (loading) return;
			foreach (var b in Behaviours())
			{
				bool live = b.enabled && b.gameObject.activeInHierarchy;
				if (live == b.live) continue;
				b.live = live;
				Call(b, live ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>Calls the method if the object has it, public or not; an exception is printed and the frame goes on.</summary>
		internal static void Call(object target, string method, params object[] args)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { Failed(target, e.InnerException); }
		}

		static void Failed(object target, Exception e) => Console.WriteLine($"{e.GetType().Name} in {target.GetType().Name}: {e.Message}");

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Step(r)) routines.Add(r);
		}

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Failed(r.owner, e);
				return false;
			}
			r.until = clock + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}
	}
}
