// Stand-in for the Unity engine: objects, their components and the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies only the object's own components and ignores the rotation, unlike Unity, which
		/// clones the whole hierarchy of children too.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			foreach (Component component in original.components) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			Host.show ("created " + copy.name);
			Host.wake (copy, false);
			return copy;
		}

		/// <summary>
		/// Takes effect at once and skips OnDestroy for a component, while Unity waits until the
		/// current frame's updates end and calls OnDestroy.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is Component component)
				component.gameObject.components.Remove (component);
			else if (obj is GameObject go)
				Host.remove (go);
		}

		public static void Destroy (Object obj, float t)
		{
			Host.later.Add ((obj, Host.after (t)));
		}

		public static Object FindObjectOfType (Type type)
		{
			return FindObjectsOfType (type).FirstOrDefault ();
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			Component[] found = Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();
			Array typed = Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return (Object[])typed;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			Host.kept.Add ((GameObject)target);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		/// <summary>
		/// Any string may be set as a tag here, unlike Unity, which throws on a tag that is not
		/// defined.
		/// </summary>
		public string tag = "Untagged";
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Turning an object off calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			Host.show ((value ? "shown " : "hidden ") + name);
			if (value)
				Host.wake (this, true);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Host.wake (this, false);
			return component;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () where T : class
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				found ??= child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public void SendMessage (string methodName) => Host.send (this, methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage (string methodName, object value) => Host.send (this, methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage (string methodName, SendMessageOptions options) => Host.send (this, methodName, null, options);

		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () where T : class => gameObject.GetComponentInChildren<T> ();
		public void SendMessage (string methodName) => gameObject.SendMessage (methodName);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parent_transform;

		public Transform parent {
			get => parent_transform;
			set {
				parent_transform?.children.Remove (this);
				parent_transform = value;
				value?.children.Add (this);
			}
		}

		public void Rotate (float x, float y, float z)
		{
			eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
			Host.show (gameObject.name + " turned to " + eulerAngles);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Host.start_coroutine (this, routine, null);
		public void StartCoroutine (string methodName, object value = null) => Host.start_coroutine (this, (IEnumerator)Host.call (this, methodName, value), methodName);
		public void StopCoroutine (string methodName) => Host.coroutines.RemoveAll (c => c.owner == this && c.name == methodName);
		public void Invoke (string methodName, float time) => Host.invokes.Add ((this, methodName, Host.after (time)));
	}
}
