// Stand-in for the Unity engine (not rebuilt here): objects, components and their look-ups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in GameObject.all)
				foreach (Component component in gameObject.components)
					if (gameObject.activeInHierarchy && type.IsInstanceOfType(component))
						return component;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public Transform transform { get; private set; }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(component => component is T).ConvertAll(component => (T)component).ToArray();
		}

		/// <summary>
		/// A name containing "/" is matched here as a whole name, while Unity reads it as a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in all)
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			return null;
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of this object, with the value
		/// when the method takes one.
		/// </summary>
		public void SendMessage(string methodName, params object[] values)
		{
			// Unity's SendMessage passes at most one value. This stub passes the whole array as
			// the method's argument list whenever the method takes any parameters.
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.Call(methodName, values))
					received = true;
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}
}
