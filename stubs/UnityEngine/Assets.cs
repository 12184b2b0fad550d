// A plain stand-in for the Unity engine (UnityEngine): assets, renderers, sound and legacy animation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum AudioRolloffMode { Logarithmic }

	/// <summary>Makes no sound; it keeps whether and since when it plays, in unscaled time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		float playsFrom = -1f;

		public bool isPlaying { get { return playsFrom >= 0f && Engine.realTime >= playsFrom; } }

		public void PlayDelayed(float delay)
		{
			playsFrom = Engine.realTime + delay;
		}

		public void Stop()
		{
			playsFrom = -1f;
		}

		/// <summary>
		/// This stub only logs a null clip and plays nothing, unlike Unity, which plays the clip
		/// once.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
			if (!clip)
				Debug.Log("PlayOneShot was called with a null AudioClip");
		}
	}

	public class AnimationState
	{
		public float length;
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		string playing;

		public AnimationState this[string name]
		{
			get { return states.ContainsKey(name) ? states[name] : null; }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { length = clip.length };
		}

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation))
				return false;
			playing = animation;
			return true;
		}

		public void Stop()
		{
			playing = null;
		}

		/// <summary>
		/// True here until Stop or another Play; in Unity a clip that doesn't loop stops playing
		/// once its length has passed.
		/// </summary>
		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SocialPlatforms
{
}
