// A plain stand-in for the Unity engine (UnityEngine): orthographic cameras looking along +z, and the screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>Half the view's height, in world units.</summary>
		public float orthographicSize = 5f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var o in Engine.objects)
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.camera != null && o.camera.enabled)
						return o.camera;
				return null;
			}
		}

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(((p.x - c.x) / halfWidth + 1f) * Screen.width / 2f, ((p.y - c.y) / orthographicSize + 1f) * Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			var c = transform.position;
			return new Vector3(c.x + (s.x * 2f / Screen.width - 1f) * halfWidth, c.y + (s.y * 2f / Screen.height - 1f) * orthographicSize, c.z + s.z);
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0f)), Vector3.forward);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}
}
