// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): only what the game and the SDK call, plain, run by Engine's player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			// Destroys at once, and a component takes its whole GameObject with it, unlike Unity,
			// which removes only that component after the current Update.
			Engine.Destroy(obj as GameObject ?? ((Component)obj).gameObject);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			(obj as GameObject ?? ((Component)obj).gameObject).keep = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject is copied; a component becomes a null original here, unlike Unity,
			// which copies its object and returns the copy's component.
			return (T)(Object)Engine.Copy(original as GameObject);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.activeInHierarchy)
				{
					found.AddRange(go.GetComponents<T>());
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
			{
				Broadcast(value ? "OnEnable" : "OnDisable");
			}
		}

		void Broadcast(string message)
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					Engine.Call(mb, message);
				}
			}
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if (child.activeSelf)
				{
					child.Broadcast(message);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				for (int i = 0; i < transform.childCount; i++)
				{
					found.AddRange(transform.GetChild(i).gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// A method that no component has is skipped silently, unlike Unity, whose default logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.Call(c, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}
	}

	public class Transform : Component
	{
		private Transform mParent;
		private List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if ((object)mParent != null)
				{
					mParent.children.Remove(this);
				}
				mParent = value;
				if ((object)value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike Unity.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}
}
