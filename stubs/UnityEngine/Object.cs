// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour, with Instantiate and Destroy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool _activeSelf = true;
		public int layer;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Register(this);
		}

		internal GameObject(string name, bool bare) { this.name = name; }

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) Engine.Activation(this, !was);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is Transform t && components.Count > 0)
			{
				// a RectTransform takes the place of the plain Transform, as in Unity
				t.CopyFrom(transform);
				components[0] = t;
				return t;
			}
			components.Add(c);
			Engine.Added(c, true);
			return c;
		}

		public T GetComponent<T>() { return transform.GetComponent<T>(); }

		public static GameObject Find(string name)
		{
			foreach (var go in Engine.objects)
				if (!go.destroyed && !go.isAsset && go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public T GetComponent<T>()
		{
			foreach (var c in _gameObject.components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			var all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.GetComponent<T>() is T found) return found;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(transform, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			foreach (var c in t.gameObject.components)
				if (c is T found && !c.destroyed) list.Add(found);
			for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), list, includeInactive);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				Engine.EnabledChanged(this);
			}
		}

		internal void SetEnabledQuietly(bool value) { _enabled = value; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		/// <summary>
		/// The header text is dropped in this stub, while Unity keeps it in the attribute's public
		/// header field for the Inspector to show.
		/// </summary>
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
