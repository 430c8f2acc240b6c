// Stand-in for the Unity engine's player loop, scene loading, Application, Input, Screen and Debug.
// The host (the example, or a test) registers a builder per scene and calls Tick once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public double due;
			public int tick;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static double time;
		public static bool quit;

		internal static int ticks;
		static List<Routine> routines = new List<Routine>();

		public static void Tick(float seconds)
		{
			time += seconds;
			ticks++;
			List<GameObject> live = objects.FindAll(go => go.activeInHierarchy);
			// Awake and OnEnable run only here, on the next tick for a new or instantiated object,
			// unlike Unity, which runs them at once when an active object is created.
			foreach (MonoBehaviour mb in Behaviours(live, false))
			{
				mb.awoken = true;
				Call(mb, "Awake");
				Call(mb, "OnEnable");
			}
			foreach (MonoBehaviour mb in Behaviours(live, true))
			{
				if (!mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			// Coroutines and invokes resume before Update, unlike Unity, which resumes a coroutine
			// yielding null after Update.
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner == null || (r.steps != null && !r.owner.gameObject.activeInHierarchy))
				{
					routines.Remove(r);
				}
				else if (r.tick <= ticks && r.due <= time + 0.0001)
				{
					Step(r);
				}
			}
			foreach (MonoBehaviour mb in Behaviours(objects.FindAll(go => go.activeInHierarchy), true))
			{
				if (mb.started)
				{
					Call(mb, "Update");
				}
			}
			Input.down = false;
		}

		static List<MonoBehaviour> Behaviours(List<GameObject> from, bool awoken)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in from)
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour mb && mb.awoken == awoken && !go.destroyed)
					{
						found.Add(mb);
					}
				}
			}
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			routines.Add(new Routine { owner = owner, method = method, due = time + delay, tick = ticks + 1 });
		}

		static void Step(Routine r)
		{
			if (r.steps == null)
			{
				routines.Remove(r);
				Call(r.owner, r.method);
				return;
			}
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			// Any yield but WaitForSeconds, WaitForEndOfFrame included, resumes on the next tick,
			// unlike Unity, which resumes WaitForEndOfFrame at the end of the same frame.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = time + (wait != null ? wait.seconds : 0);
			r.tick = ticks + 1;
		}

		// Calls a method by name on the target, public or not, as SendMessage and Invoke do.
		public static bool Call(object target, string method, params object[] args)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == method && m.GetParameters().Length == (args.Length == 1 && args[0] == null ? 0 : args.Length))
					{
						try
						{
							m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
						}
						catch (TargetInvocationException e)
						{
							ExceptionDispatchInfo.Capture(e.InnerException).Throw();
						}
						return true;
					}
				}
			}
			return false;
		}

		internal static void Destroy(GameObject go)
		{
			go.transform.parent = null;
			while (go.transform.childCount > 0)
			{
				Destroy(go.transform.GetChild(0).gameObject);
			}
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
		}

		// Instantiate: the copy's references into the original point into the copy.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Clone(original, map);
			foreach (object c in map.Values)
			{
				for (Type t = c.GetType(); c is Component && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(c, Remap(f.GetValue(c), map));
					}
				}
			}
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(original.name);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					Component cc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
					cc.gameObject = copy;
					if (cc is MonoBehaviour mb)
					{
						mb.awoken = mb.started = false;
					}
					copy.components.Add(cc);
					map[c] = cc;
				}
			}
			for (int i = 0; i < original.transform.childCount; i++)
			{
				Clone(original.transform.GetChild(i).gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			if (map.TryGetValue(value, out object mapped))
			{
				return mapped;
			}
			if (value is EventDelegate d)
			{
				return new EventDelegate((MonoBehaviour)Remap(d.target, map), d.methodName, d.parameter);
			}
			if (value is IList list)
			{
				IList copy = value is Array ? Array.CreateInstance(value.GetType().GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
				for (int i = 0; i < list.Count; i++)
				{
					if (value is Array)
					{
						copy[i] = Remap(list[i], map);
					}
					else
					{
						copy.Add(Remap(list[i], map));
					}
				}
				return copy;
			}
			return value;
		}

		internal static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.keep && go.transform.parent == null)
				{
					Destroy(go);
				}
			}
			Application.loadedLevelName = name;
			scenes[name]();
		}

		// Drops every object, kept ones too, and all that is pending: a fresh engine.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Destroy(go);
			}
			routines.Clear();
			quit = false;
		}

		internal static GameObject TopAt(Vector3 point, Func<GameObject, Bounds?> box)
		{
			for (int i = objects.Count - 1; i >= 0; i--)
			{
				Bounds? b = box(objects[i]);
				if (b.HasValue && b.Value.Contains(point) && objects[i].activeInHierarchy)
				{
					return objects[i];
				}
			}
			return null;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name)
		{
			// The old scene goes and the new one is built at once, unlike Unity, where the load
			// completes in the next frame.
			Engine.Load(name);
		}

		public static void Quit()
		{
			// Only a flag is raised; Unity closes the player.
			Engine.quit = true;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down;

		public static bool GetMouseButtonDown(int button)
		{
			// Buttons other than 0 never report down here, unlike Unity.
			return button == 0 && down;
		}

		// The host's pointer: down at the point for the next tick.
		public static void Tap(Vector3 point)
		{
			mousePosition = point;
			down = true;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			// Printed as a plain console line, unlike Unity, which logs an error.
			Console.WriteLine(format, args);
		}
	}
}
