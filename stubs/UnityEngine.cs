// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call,
// plus Engine.Frame, the player loop that Unity runs, and the scene list it runs over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<IEnumerator> routines = new();
		internal static List<AsyncOperation> loads = new();

		// One frame: Start once then Update on each MonoBehaviour still in the scene, then one step
		// of each coroutine started before this frame, then of each pending level load.
		public static void Frame()
		{
			var running = routines.ToArray();
			// Update is called even on behaviours whose enabled is false, which Unity skips.
			foreach (var g in GameObject.scene.ToArray())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
					if (GameObject.scene.Contains(g)) {
						if (!b.started) {
							b.started = true;
							Call(b, "Start");
						}
						Call(b, "Update");
					}
			// A routine steps once per frame whatever it yields, where Unity waits on a yielded
			// AsyncOperation or nested routine until it finishes.
			foreach (var r in running)
				if (!r.MoveNext())
					routines.Remove(r);
			foreach (var op in loads.ToArray())
				op.Step();
		}

		internal static void Call(object o, string method)
		{
			o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a bare named object is made; the original's components are not copied, as Unity
			// copies them.
			var g = new GameObject(original.name + "(Clone)");
			g.transform.position = position;
			g.transform.rotation = rotation;
			Debug.Log("Instantiate " + g.name);
			return g;
		}

		public static void Destroy(Object obj)
		{
			Debug.Log("Destroy " + obj.name);
			// Removal is immediate, where Unity waits until the frame ends, and a component passed
			// here stays.
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag;
		public Transform transform = new();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine to its first yield now; Engine.Frame steps it on from the next frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.routines.Add(routine);
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
	}

	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z);
	public record struct Color(float r, float g, float b, float a);
	public record struct Rect(float x, float y, float width, float height);

	public struct Quaternion
	{
		public float x, y, z, w;

		Quaternion(System.Numerics.Quaternion q)
		{
			x = q.X;
			y = q.Y;
			z = q.Z;
			w = q.W;
		}

		public static Quaternion identity => new(System.Numerics.Quaternion.Identity);

		// Rotates about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = MathF.PI / 180;
			return new(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new(new System.Numerics.Quaternion(a.x, a.y, a.z, a.w) * new System.Numerics.Quaternion(b.x, b.y, b.z, b.w));

		public override string ToString() => $"({x:F4}, {y:F4}, {z:F4}, {w:F4})";
	}

	public enum TouchPhase { Began, Ended }

	public record struct Touch(Vector2 position, TouchPhase phase);

	// This frame's input, set by the host before Engine.Frame.
	public static class Input
	{
		public static Touch[] touches = { };
		public static HashSet<int> buttons = new();
		public static Dictionary<string, float> axes = new();

		public static bool GetMouseButton(int button) => buttons.Contains(button);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector2 p) => p.x >= pixelInset.x && p.x < pixelInset.x + pixelInset.width && p.y >= pixelInset.y && p.y < pixelInset.y + pixelInset.height;
	}

	public static class Application
	{
		public static bool isEditor;
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op = new AsyncOperation { level = levelName };
			Engine.loads.Add(op);
			return op;
		}

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Load(index.ToString());
		}

		// Scenes are not written, so loading one only unloads the current one.
		internal static void Load(string level)
		{
			GameObject.scene.Clear();
			Debug.Log("Loaded level " + level);
		}
	}

	public class AsyncOperation
	{
		internal string level;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;

		internal void Step()
		{
			if (progress < 0.9f)
				progress = Math.Min(0.9f, progress + 0.3f);
			else if (allowSceneActivation) {
				progress = 1;
				isDone = true;
				Engine.loads.Remove(this);
				Application.loadedLevelName = level;
				Application.Load(level);
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		// Nothing here stores a key, so every key reads as never stored.
		public static string GetString(string key) => "";
	}

	public class WaitForEndOfFrame { }
	public class Animator : Behaviour { }
	public class AudioSource : Behaviour { }
	public class AudioClip : Object { }

	// The phone's Java side: each call is written out as <object>.<method>(<arguments>).
	public class AndroidJavaObject
	{
		readonly string name;

		public AndroidJavaObject(string className) => name = className;

		public void Call(string methodName, params object[] args) => Console.WriteLine($"{name}.{methodName}({string.Join(", ", args)})");

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			// Returns this object cast to T, not the result of the Java method as in Unity.
			return (T)(object)this;
		}

		public T GetStatic<T>(string fieldName)
		{
			var field = name + "." + fieldName;
			return (T)(typeof(T) == typeof(string) ? (object)field : new AndroidJavaObject(field));
		}

		public override string ToString() => name;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.UI
{
	public class Slider : Behaviour { public float value; }
	public class Text : Behaviour { public string text; }
	public class Button : Behaviour { public bool interactable = true; }
}
