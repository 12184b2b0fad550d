// A plain stand-in for the Unity engine (UnityEngine): input that the example and tests set, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>Whether mouse button 0 is held; Down and Up come from its change between frames.</summary>
		public static bool mouseHeld;
		/// <summary>A key pressed for the next frame.</summary>
		public static KeyCode nextKey;
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		internal static bool wasHeld;
		internal static KeyCode key;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseHeld && !wasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseHeld && wasHeld;
		}

		public static bool GetKeyDown(KeyCode k)
		{
			return key == k && k != KeyCode.None;
		}
	}
}
