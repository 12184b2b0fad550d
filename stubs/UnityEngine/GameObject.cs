// A plain stand-in for the Unity engine (UnityEngine): the GameObject, its components and the scene's finds.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>Awake runs as the component is added.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components)
				if (c is T match)
					return match;
			return null;
		}

		/// <summary>Calls the method on this object's behaviours, then on its parents'.</summary>
		public void SendMessageUpwards(string methodName)
		{
			for (var t = transform; t != null; t = t.parent)
				foreach (var c in t.gameObject.components.ToArray())
					Engine.Call(c, methodName);
		}

		/// <summary>An active object by name, or by a path of names such as "a/b".</summary>
		public static GameObject Find(string path)
		{
			var names = path.Split('/');
			foreach (var o in Engine.objects)
			{
				var t = o.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.name == names[i])
				{
					t = t.parent;
					i--;
				}
				if (i < 0 && o.activeInHierarchy)
					return o;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		internal override void Kill()
		{
			base.Kill();
			Engine.objects.Remove(this);
			foreach (var child in transform.children.ToArray())
				child.gameObject.Kill();
			transform.parent = null;
		}
	}
}
