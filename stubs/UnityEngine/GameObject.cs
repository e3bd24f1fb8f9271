// Stand-in for the Unity engine: UnityEngine.GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Add_Object(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		/// <summary>Activating runs Awake (the first time) and OnEnable; deactivating runs OnDisable
		/// and ends the object's coroutines.</summary>
		public void SetActive(bool value)
		{
			if (destroyed || active == value)
				return;
			active = value;
			if (value)
				Host.Wake(this);
			else
				Host.Sleep(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			Host.Component_Added(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return null;
		}

		/// <summary>The first active object of that name, or null; inactive objects are not found.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Live_Objects())
			{
				if (go.name == name)
					return go;
			}
			return null;
		}

		/// <summary>Every active object with that tag.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.Live_Objects())
			{
				if (go.tag == tag)
					found.Add(go);
			}
			return found.ToArray();
		}
	}
}
