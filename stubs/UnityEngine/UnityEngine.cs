// A stand-in for the Unity engine: only the members that the camera scripts call, and the state that
// the engine sets, which a host (the example, a test) sets here instead.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName){}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3 (Vector2 v){ return new Vector3(v.x, v.y, 0); }

		public override string ToString (){
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		// CreateFromYawPitchRoll turns about z, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z){
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 v){
			var r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = MathF.PI / 180;

		public static float Lerp (float a, float b, float t){
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		public static float LerpAngle (float a, float b, float t){
			float delta = Wrap(b - a);
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp(t, 0, 1);
		}

		internal static float Wrap (float degrees){
			return (degrees % 360 + 360) % 360;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 p){
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}

		public override string ToString (){
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public class Transform
	{
		public Vector3 position;
		Vector3 angles;

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Mathf.Wrap(value.x), Mathf.Wrap(value.y), Mathf.Wrap(value.z)); }
		}

		public void LookAt (Transform target){
			Vector3 d = target.position - position;
			float yaw = MathF.Atan2(d.x, d.z);
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3(pitch / Mathf.Deg2Rad, yaw / Mathf.Deg2Rad, 0);
		}
	}

	public class GameObject
	{
		static readonly List<GameObject> live = new List<GameObject>();

		public string tag = "Untagged";
		public Transform transform = new Transform();

		public GameObject (){ live.Add(this); }

		/// <summary>
		/// The static list keeps every GameObject ever built, and this returns the oldest match or
		/// null. A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag){
			return live.Find(o => o.tag == tag);
		}
	}

	public class MonoBehaviour
	{
		/// <summary>
		/// Each behaviour gets a Transform of its own here, unlike Unity, where transform is the
		/// one of the GameObject it is attached to.
		/// </summary>
		public Transform transform = new Transform();
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool[] mouseButtonsDown = new bool[3], mouseButtons = new bool[3], mouseButtonsUp = new bool[3];
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButtonDown (int button){ return mouseButtonsDown[button]; }
		public static bool GetMouseButton (int button){ return mouseButtons[button]; }
		public static bool GetMouseButtonUp (int button){ return mouseButtonsUp[button]; }
		public static Touch GetTouch (int index){ return touches[index]; }
	}

	public static class GUI
	{
		/// <summary>
		/// Writes the box as a line on the console instead of drawing it on screen as Unity's
		/// GUI.Box does.
		/// </summary>
		public static void Box (Rect position, string text){
			Console.WriteLine("GUI.Box {0} \"{1}\"", position, text);
		}
	}
}
