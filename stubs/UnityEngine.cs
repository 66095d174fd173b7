// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which cannot
// run here: only the members the scripts call. No renderer, physics or editor; what a player would see or
// hear is printed, one line each. Engine.cs holds the engine's own part: scenes, frames and callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				go.destroyed = true;
				Engine.Print("destroyed: " + go.name);
				Engine.Sync();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				Engine.Print(gameObject.name + ": " + GetType().Name + (value ? " enabled" : " disabled"));
				Engine.Sync();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started, live;
		public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Run(this, routine);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Engine.Print((value ? "shown: " : "hidden: ") + name);
			Engine.Sync();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method on each component that has it, public or not.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToList()) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => Engine.Shown().FirstOrDefault(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Shown().FirstOrDefault(o => o.tag == tag);
	}

	/// <summary>Keeps its pose relative to its parent, so a child moves with its parent.</summary>
	public class Transform : Component
	{
		Transform up;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => up;
			set { var p = position; var r = rotation; up = value; position = p; rotation = r; }
		}
		public Vector3 position
		{
			get => up == null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
		}
		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).n.Length();

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		internal N.Vector3 n => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		const float Degree = MathF.PI / 180;
		N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));
		public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle * Degree));
		public static Quaternion Inverse(Quaternion rotation) => new Quaternion(N.Quaternion.Inverse(rotation.q));

		/// <summary>The rotation that turns the z axis to forward, keeping y up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			var f = N.Vector3.Normalize(forward.n);
			var r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			var u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(N.Vector3.Transform(point.n, rotation.q));
		public override string ToString() => $"({q.X:F2}, {q.Y:F2}, {q.Z:F2}, {q.W:F2})";
	}

	public static class Time
	{
		/// <summary>The frame's time times timeScale, set by Engine.Frame.</summary>
		public static float deltaTime;
		internal static float scale = 1;
		/// <summary>Lives across scenes.</summary>
		public static float timeScale
		{
			get => scale;
			set { if (scale != value) Engine.Print("time scale " + value); scale = value; }
		}
	}

	/// <summary>Kept in a plain text file in the working folder, one key=value a line, so saved values outlive the game.</summary>
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load() => File.Exists(Path)
			? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		/// <summary>A missing key reads 0.</summary>
		public static int GetInt(string key) => Load().TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			var all = Load();
			all[key] = value;
			File.WriteAllLines(Path, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Waits in scaled time: with timeScale 0 it does not end.</summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
	}

	public static class Application
	{
		public static void Quit() { Engine.Print("the game quits"); Engine.quit = true; }
		public static void OpenURL(string url) => Engine.Print("opened " + url);
	}

	public class AudioSource : Behaviour
	{
		public void Play() { if (!AudioListener.pause) Engine.Print("sound: " + gameObject.name); }
	}

	public static class AudioListener
	{
		internal static bool paused;
		public static bool pause
		{
			get => paused;
			set { paused = value; Engine.Print(value ? "audio paused" : "audio resumed"); }
		}
	}

	public class Animation : Component
	{
		string playing;
		public void Play(string animation)
		{
			if (playing != animation) Engine.Print(gameObject.name + " plays " + animation);
			playing = animation;
		}
	}

	public class Rigidbody : Component { public Vector3 velocity; }

	/// <summary>Marks a trigger; the start tells the taxi when it enters or leaves one.</summary>
	public class Collider : Component { }

	public class Collision { public GameObject gameObject; }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		/// <summary>Held between 0 and 1.</summary>
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}

	public class Text : Behaviour { public string text = ""; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadSceneAsync(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
	}
}
