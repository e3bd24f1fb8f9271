// Stand-in for the Unity engine: Vector3, Color, Random, Debug and the small types the scripts name.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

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

		public float magnitude
		{
			get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color red { get { return new Color(1, 0, 0); } }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	/// <summary>Seeded anew by Host.Reset, so a run repeats itself.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random(1);

		internal static void Seed(int seed)
		{
			generator = new System.Random(seed);
		}

		/// <summary>From min up to, not including, max.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		/// <summary>
		/// The result is min plus NextDouble times the span, and NextDouble stays below 1, so max
		/// itself is never returned, unlike Unity, whose float Range can return max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}

		/// <summary>A random point inside a sphere of radius 1.</summary>
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (point.magnitude <= 1f)
						return point;
				}
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Write(System.Convert.ToString(message, System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void LogError(object message)
		{
			Host.Write("error: " + message);
		}
	}

	public class HideInInspector : System.Attribute
	{
	}

	/// <summary>
	/// Only None and Escape exist here, and Escape has the value 1, unlike Unity's KeyCode, which
	/// holds many more keys and gives Escape the value 27.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
	}

	public class CharacterController : Component
	{
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material material;
	}

	/// <summary>Contacts no address: isDone stays false.</summary>
	public sealed class Ping
	{
		public Ping(string address)
		{
		}

		public bool isDone
		{
			get { return false; }
		}
	}
}
