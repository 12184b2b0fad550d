// A plain stand-in for the Unity engine (UnityEngine): objects, components and behaviours, run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.After(t, obj.Kill);
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return (!a && !b) || ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>Active objects only, this one first, then its children depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (var c in t.gameObject.components)
				if (c is T match)
					found.Add(match);
			foreach (var child in t.children)
				Collect(child, found);
		}

		internal override void Kill()
		{
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing in this stub, while Unity's StartCoroutine returns a Coroutine that can
		/// be yielded on or passed to StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}

		/// <summary>Finds the method by name, private ones too; an int argument fills a float parameter.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var arg = Convert.ChangeType(value, method.GetParameters()[0].ParameterType);
			StartCoroutine((IEnumerator)method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, new[] { arg }, null));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
