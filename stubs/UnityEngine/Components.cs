// Stand-in for the Unity engine: the built-in components that the game's scripts call (animation,
// sound, sprites, 2D bodies and contacts, camera, light), written from those calls. It is not
// Unity's code. 2D physics is not simulated: contacts come from Engine.Trigger and Engine.Collide.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Plays its clip for the clip's length in real time, as audio is not slowed by timeScale.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		double playedAt = double.NegativeInfinity;

		public void Play() { playedAt = Engine.unscaledTime; }
		public bool isPlaying { get { return clip != null && Engine.unscaledTime < playedAt + clip.length; } }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;

		/// <summary>An impulse changes the velocity at once by force / mass; a force does so over one physics step.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			float share = (mode == ForceMode2D.Impulse ? 1 : Engine.fixedTime) / mass;
			velocity = new Vector2(velocity.x + force.x * share, velocity.y + force.y * share);
		}
	}

	public class Collider2D : Behaviour { }

	public class Collision2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
	}

	/// <summary>A perspective camera at its position looking along +z, with the screen's aspect.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Engine.Scene().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		Vector3 HalfView(float depth)
		{
			float halfHeight = depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(halfHeight * Screen.width / Screen.height, halfHeight);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			Vector3 half = HalfView(offset.z);
			return new Vector3(0.5f + offset.x / half.x / 2, 0.5f + offset.y / half.y / 2, offset.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 half = HalfView(position.z);
			return transform.position + new Vector3((position.x - 0.5f) * 2 * half.x, (position.y - 0.5f) * 2 * half.y, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}
}
