// Stand-in for Unity's built-in components and assets that the game uses: physics (CharacterController
// on the ground plane y = 0, colliders, Rigidbody, Collision), Renderer, MeshFilter, Animation (it
// records the clip that plays), AnimationCurve, silent audio, TextMesh and Texture2D.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct Bounds
	{
		public Vector3 extents;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
		public Bounds bounds { get { return new Bounds { extents = size / 2 }; } }
	}

	// Moves its object, but never below the ground, the plane y = 0.
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float height;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move (Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 end = start + motion;
			isGrounded = end.y <= 0;
			if (isGrounded)
				end.y = 0;
			transform.position = end;
			velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
		}
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision (GameObject gameObject) { this.gameObject = gameObject; }
	}

	public enum RigidbodyConstraints
	{
		None
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
	}

	public class Renderer : Component
	{
	}

	public class MeshFilter : Component
	{
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public WrapMode wrapMode;
		// Not Unity API: the name of the clip that plays now, or null when stopped.
		public string Playing;

		public AnimationState this [string name] {
			get {
				if (!states.TryGetValue (name, out AnimationState state))
					states[name] = state = new AnimationState ();
				return state;
			}
		}

		public bool Play (string animation)
		{
			Playing = animation;
			return true;
		}

		public void CrossFade (string animation) { Playing = animation; }

		public void Stop () { Playing = null; }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}

	// Linear between its keys; past the last key it repeats from the first.
	public class AnimationCurve
	{
		readonly Keyframe[] keys;

		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate (float time)
		{
			float start = keys[0].time, length = keys[keys.Length - 1].time - start;
			if (length > 0)
				time = start + ((time - start) % length + length) % length;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			return keys[keys.Length - 1].value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool mute;

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture2D : Object
	{
	}
}
