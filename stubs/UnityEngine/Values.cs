// Stand-in for the Unity engine's value types, settings and attributes (not Unity's code).
using System.Globalization;

namespace UnityEngine
{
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

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		//度数の回転を Z、X、Y の順に合成する
		public static Quaternion Euler(Vector3 euler)
		{
			double half = System.Math.PI / 360;
			double cx = System.Math.Cos(euler.x * half), sx = System.Math.Sin(euler.x * half);
			double cy = System.Math.Cos(euler.y * half), sy = System.Math.Sin(euler.y * half);
			double cz = System.Math.Cos(euler.z * half), sz = System.Math.Sin(euler.z * half);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}
	}

	/// <summary>
	/// Only height can be read in this stub; Unity's Rect also exposes x, y, width and more.
	/// </summary>
	public struct Rect
	{
		float myX;
		float myY;
		float myWidth;
		float myHeight;

		public Rect(float x, float y, float width, float height)
		{
			myX = x;
			myY = y;
			myWidth = width;
			myHeight = height;
		}

		public float height
		{
			get { return myHeight; }
		}

		public static bool operator ==(Rect a, Rect b)
		{
			return a.myX == b.myX && a.myY == b.myY && a.myWidth == b.myWidth && a.myHeight == b.myHeight;
		}

		public static bool operator !=(Rect a, Rect b)
		{
			return !(a == b);
		}
	}

	public static class Mathf
	{
		public static int Max(int a, int b)
		{
			return System.Math.Max(a, b);
		}
	}

	public static class Random
	{
		static System.Random generator;

		//最大値は含まない。Range(n, n) は n
		public static int Range(int min, int max)
		{
			if (null == generator) { generator = new System.Random(); }
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return Engine.FrameTime; }
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return Engine.ScreenWidth; }
		}

		public static int height
		{
			get { return Engine.ScreenHeight; }
		}
	}

	public enum KeyCode
	{
		Escape,
		Home,
		Menu
	}

	public enum SystemLanguage
	{
		English,
		Japanese
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute
	{
	}

	public sealed class HideInInspector : System.Attribute
	{
	}

	/// <summary>
	/// The required type is dropped, so nothing here can add it automatically, as Unity does when
	/// the component is added.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type requiredComponent)
		{
		}
	}

	public sealed class ExecuteInEditMode : System.Attribute
	{
	}

	public sealed class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
