// Stand-in for Unity's Transform: parent and children, world and local position and rotation
// (Euler angles in Unity's order: z, then x, then y), TransformDirection, LookAt and Rotate.
using System;
using System.Collections.Generic;
using Rotation = System.Numerics.Quaternion;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		Rotation localRotation = Rotation.Identity;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position;
				Rotation keptRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		Rotation rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Rotation.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 position {
			// There is no scale term here. The world position is the parent's position plus the
			// turned local position, whereas Unity also applies the parent's scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + Turn (parentTransform.rotation, localPosition); }
			set { localPosition = parentTransform == null ? value : Turn (Rotation.Inverse (parentTransform.rotation), value - parentTransform.position); }
		}

		public Vector3 eulerAngles { get { return Euler (rotation); } set { rotation = FromEuler (value); } }

		public Vector3 localEulerAngles { get { return Euler (localRotation); } set { localRotation = FromEuler (value); } }

		public Vector3 TransformDirection (Vector3 direction) { return Turn (rotation, direction); }

		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * FromEuler (eulerAngles); }

		// Turns the forward axis (z) toward the point, with no roll.
		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			rotation = Rotation.CreateFromYawPitchRoll ((float)Math.Atan2 (d.x, d.z), (float)Math.Atan2 (-d.y, Math.Sqrt (d.x * d.x + d.z * d.z)), 0);
		}

		static Vector3 Turn (Rotation r, Vector3 v)
		{
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform (new System.Numerics.Vector3 (v.x, v.y, v.z), r);
			return new Vector3 (turned.X, turned.Y, turned.Z);
		}

		static Rotation FromEuler (Vector3 e)
		{
			const float radians = (float)(Math.PI / 180);
			return Rotation.CreateFromYawPitchRoll (e.y * radians, e.x * radians, e.z * radians);
		}

		static Vector3 Euler (Rotation r)
		{
			Vector3 forward = Turn (r, new Vector3 (0, 0, 1));
			return new Vector3 (Degrees (Math.Asin (Math.Clamp (-forward.y, -1, 1))), Degrees (Math.Atan2 (forward.x, forward.z)),
				Degrees (Math.Atan2 (Turn (r, new Vector3 (1, 0, 0)).y, Turn (r, new Vector3 (0, 1, 0)).y)));
		}

		static float Degrees (double angle)
		{
			// Angles are rounded to three decimals here, so a value read back can differ from
			// Unity's unrounded one by up to 0.0005 degrees.
			return (float)((Math.Round (angle * 180 / Math.PI, 3) % 360 + 360) % 360);
		}
	}
}
