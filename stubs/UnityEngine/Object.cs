// Stand-in for the Unity engine's object model (Object, Component, MonoBehaviour, GameObject). It is not
// the engine: a plain replacement that lets the game's scripts run. GetComponent adds a component that is
// missing, standing in for what the scene or the prefab would have attached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum PrimitiveType { Cube }

	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject wzor = original as GameObject;
			GameObject kopia = new GameObject(wzor.name + "(Clone)");
			foreach (Component c in wzor.components)
				if (!(c is Transform)) kopia.AddComponent(c.GetType());
			return kopia as T;
		}

		/// <summary>Removed at the end of the frame, as the engine does.</summary>
		public static void Destroy(Object obj)
		{
			PlayerLoop.doZniszczenia.Add(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		/// <summary>Unity keeps enabled on Behaviour, Renderer and Collider; here every component has it.</summary>
		public bool enabled { get; set; } = true;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
		public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this);

		/// <summary>Calls the script's own method of that name, if it has one; what it throws is logged, as the engine does.</summary>
		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				m?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>A prefab read from Resources: an asset, not an object of the scene.</summary>
		internal readonly bool asset;
		bool active = true;

		public Transform transform { get; }

		public GameObject(string name, params Type[] components) : this(name, false, components)
		{
		}

		internal GameObject(string name, bool asset, params Type[] types)
		{
			this.name = name;
			this.asset = asset;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset)
				PlayerLoop.obiekty.Add(this);
			foreach (Type t in types)
				if (!typeof(Transform).IsAssignableFrom(t))
					AddComponent(t);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.obiekty.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			return new GameObject(type.ToString(), typeof(MeshRenderer), typeof(BoxCollider));
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!asset && c is MonoBehaviour m)
				m.Call("Awake");
			return c;
		}

		public bool TryGetComponent<T>(out T component) where T : Component
		{
			component = (T)components.Find(c => c is T);
			return component != null;
		}

		public T GetComponent<T>() where T : Component
		{
			if (TryGetComponent(out T c) || typeof(T).IsAbstract || typeof(Transform).IsAssignableFrom(typeof(T)))
				return c;
			return AddComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			if (TryGetComponent(out T c))
				return c;
			foreach (Transform dziecko in transform)
			{
				c = dziecko.gameObject.GetComponentInChildren<T>();
				if (c != null)
					return c;
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				(c as MonoBehaviour)?.Call(methodName);
		}
	}
}
