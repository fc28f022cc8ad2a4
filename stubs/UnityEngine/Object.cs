// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour):
// only the members the game calls, under Unity 4's names. The objects live in Engine's scene.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a GameObject with its components' fields and its children.
		public static Object Instantiate (Object original) { return ((GameObject)original).Clone (); }

		public static void DestroyImmediate (Object obj)
		{
			// Only components are accepted here. A GameObject argument throws on this cast,
			// whereas Unity destroys the object. The component is just dropped from the list, with
			// none of the OnDisable or OnDestroy calls Unity makes.
			Component component = (Component)obj;
			component.gameObject.components.Remove (component);
		}

		// The active objects, or the components on active objects, of the asked type, as an array of that type.
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy) {
					if (type.IsInstanceOfType (go))
						found.Add (go);
					found.AddRange (go.components.FindAll (type.IsInstanceOfType));
				}
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			found.CopyTo (result);
			return result;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (activeInHierarchy != wasActive)
				Engine.Activated (this, value);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }

		public Component GetComponent (string type) { return components.Find (c => c.GetType ().Name == type); }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Call (component, "OnEnable");
			return component;
		}

		/// <summary>
		/// This matches the plain name only, while Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.Find (go => go.name == name && go.activeInHierarchy); }

		// Reaches every script on the object, enabled or not, as Unity's SendMessage does.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ())
				Engine.Call (component, methodName, value);
		}

		internal GameObject Clone ()
		{
			GameObject copy = new GameObject (name + "(Clone)");
			copy.activeSelf = activeSelf;
			copy.tag = tag;
			foreach (Component component in components)
				if (!(component is Transform)) {
					Component field = component.Copy ();
					field.gameObject = copy;
					copy.components.Add (field);
				}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.Clone ();
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localEulerAngles = child.localEulerAngles;
			}
			copy.transform.position = transform.position;
			copy.transform.eulerAngles = transform.eulerAngles;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		public Component GetComponent (string type) { return gameObject.GetComponent (type); }

		/// <summary>
		/// The copy is shallow, so reference fields, lists included, stay shared with the original
		/// and still point into it. Unity instead deep-copies serialized fields and remaps
		/// references inside the cloned hierarchy.
		/// </summary>
		internal virtual Component Copy () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				// Setting enabled to false sends nothing in this stub, unlike Unity, which calls
				// OnDisable.
				bool enabling = value && !isEnabled;
				isEnabled = value;
				if (enabling && gameObject.activeInHierarchy)
					Engine.Call (this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Timer { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}

		public void CancelInvoke () { Engine.invokes.RemoveAll (t => t.owner == this); }

		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (t => t.owner == this && t.method == methodName); }

		// Runs the routine up to its first yield now, the rest from the frame loop.
		public void StartCoroutine (IEnumerator routine) { Engine.Resume (new Engine.Routine { owner = this, routine = routine }); }

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.started = false;
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
