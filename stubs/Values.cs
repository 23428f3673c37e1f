// Stand-in for the engine's value types, maths and immediate-mode GUI (not the engine): GUI draws nothing.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Not commented by design; see the two notes below, the only places where this file does less
	/// than Unity.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		// A critically damped spring that settles on target in about smoothTime.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float omega = 2 / smoothTime, dt = Time.deltaTime, decay = (float)Math.Exp(-omega * dt);
			Vector3 offset = current - target, k = currentVelocity + offset * omega;
			currentVelocity = (currentVelocity - k * (omega * dt)) * decay;
			return target + (offset + k * dt) * decay;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
		public static Color black => new Color(0, 0, 0, 1);
	}

	public struct Rect
	{
		/// <summary>
		/// Keeps neither position nor size, unlike Unity's Rect, which stores them.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		/// <summary>
		/// Keeps the direction as given, unlike Unity, which normalizes it; Physics.Raycast divides
		/// by its squared length instead.
		/// </summary>
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		public static void DrawTexture(Rect position, Texture2D image) { }
		public static void Label(Rect position, string text) { }
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) => value;
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
	}
}
