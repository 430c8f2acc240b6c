// The host: plays Unity's part. Loads a scene, then runs the commands on standard input, one tick after each.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public const float Frame = 0.1f;

	public static void Main(string[] args)
	{
		Scenes.Register();
		// The first argument picks the starting scene, Login when none is given; one tick runs
		// before any input is read.
		Application.LoadLevel(args.Length > 0 ? args[0] : "Login");
		Engine.Tick(Frame);

		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				// A failing command prints its exception type and message, and the loop goes on to
				// the next line.
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank or all-space line does nothing and is not echoed.
		if (w.Length == 0)
		{
			return;
		}

		Console.WriteLine("> " + line);
		switch (w[0])
		{
			case "click":
				Input.Tap(Center(Find(w[1])));
				break;
			case "tap":
				Input.Tap(new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0));
				break;
			case "call":
				Call(Find(w[1]), w[2], w[3..]);
				break;
			case "set":
				Set(Find(w[1]), w[2], w[3]);
				break;
			case "wait":
				// With Frame 0.1, "wait 1" runs 10 ticks (t goes from 0.1 to 1.0 and stops at 1.1,
				// which is not below 1.05), and "wait 0" runs none; the half-frame margin absorbs
				// rounding. No extra tick follows.
				for (double t = Frame; t < double.Parse(w[1], CultureInfo.InvariantCulture) + Frame / 2; t += Frame)
				{
					Engine.Tick(Frame);
				}
				return;
			case "load":
				Application.LoadLevel(w[1]);
				break;
			case "signin":
				Gong.Platform.GPSDK.FinishLogin(w[1]);
				break;
			case "signin-fail":
				Gong.Platform.GPSDK.FailLogin(w[1]);
				break;
			case "signout":
				Gong.Platform.GPSDK.FinishLogout();
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				return;
		}
		// Each handled command except wait is followed by one tick; unknown commands return
		// without one.
		Engine.Tick(Frame);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			throw new ArgumentException("no active object " + name);
		}
		return go;
	}

	static Vector3 Center(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		Collider2D c2 = go.GetComponent<Collider2D>();
		// A 3D collider's center wins over a 2D one; an object with neither is tapped at its
		// position.
		return c != null ? c.bounds.center : c2 != null ? c2.bounds.center : go.transform.position;
	}

	// What the inspector's button does: the method of that name on the object's components.
	static void Call(GameObject go, string method, string[] args)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				ParameterInfo[] ps = m.GetParameters();
				// Takes the first method of that name, public or not, searching component by
				// component, whose parameters after the given arguments begin with an optional
				// one; e.g. "call Obj Foo 3" fits Foo(int a, bool b = false) and passes 3 and
				// false.
				if (m.Name == method && ps.Length >= args.Length && (ps.Length == args.Length || ps[args.Length].IsOptional))
				{
					object[] values = new object[ps.Length];
					for (int i = 0; i < ps.Length; i++)
					{
						values[i] = i < args.Length ? Value(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
					}
					m.Invoke(c, values);
					return;
				}
			}
		}
		throw new ArgumentException("no method " + method + " on " + go.name);
	}

	static void Set(GameObject go, string member, string value)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			// A public field of that name is set before a writable public property is tried,
			// component by component.
			FieldInfo f = c.GetType().GetField(member);
			PropertyInfo p = c.GetType().GetProperty(member);
			if (f != null)
			{
				f.SetValue(c, Value(value, f.FieldType));
				return;
			}
			if (p != null && p.CanWrite)
			{
				p.SetValue(c, Value(value, p.PropertyType));
				return;
			}
		}
		throw new ArgumentException("no field " + member + " on " + go.name);
	}

	static object Value(string text, Type type)
	{
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		if (type == typeof(GameObject))
		{
			return Find(text);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			// The first component of the requested type on the named object, or null if it has
			// none.
			return Array.Find(Find(text).GetComponents<Component>(), type.IsInstanceOfType);
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
