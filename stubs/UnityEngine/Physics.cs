// Stand-in for the engine's maths, cameras and hit tests. Screen and world coordinates are the same.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 min
		{
			get { return center - size * 0.5f; }
		}

		public Vector3 max
		{
			get { return center + size * 0.5f; }
		}

		public bool Contains(Vector3 p)
		{
			return min.x <= p.x && p.x <= max.x && min.y <= p.y && p.y <= max.y && min.z <= p.z && p.z <= max.z;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1, 0, 0); }
		}

		public static Color blue
		{
			get { return new Color(0, 0, 1); }
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// Returns the point unchanged; Unity projects it through the camera.
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	// Bounds follow the object: they are kept relative to its position, as a box collider's centre is.
	public class Bounded : Component
	{
		Bounds local;

		public Bounds bounds
		{
			get { return new Bounds(transform.position + local.center, local.size); }
			set { local = new Bounds(value.center - transform.position, value.size); }
		}
	}

	public class Collider : Bounded
	{
	}

	public class Collider2D : Bounded
	{
	}

	public class Renderer : Bounded
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored: the hit is the last-listed active object whose box holds
			// the origin, unlike Unity, which casts a ray along it.
			GameObject hit = Engine.TopAt(origin, go => go.GetComponent<Collider2D>()?.bounds);
			return new RaycastHit2D { collider = hit != null ? hit.GetComponent<Collider2D>() : null };
		}
	}
}
