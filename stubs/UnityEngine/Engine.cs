// Stand-in for the Unity engine: the live objects, the message calls in Unity's order, Instantiate's deep copy and Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static readonly List<string> errors = new List<string>();
		internal static bool loading;
		// the project's Script Execution Order settings; scripts not listed run at 0
		internal static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();
		static readonly List<KeyValuePair<Object, float>> _doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		static MonoBehaviour[] _ordered;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c, bool wake)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (loading && wake) SerializedDefaults(mb);
			scripts.Add(mb);
			_ordered = null;
			if (wake && !loading && Live(c)) Wake(mb);
		}

		internal static bool Live(Component c) { return !c.destroyed && !c.gameObject.isAsset && c.gameObject.activeInHierarchy; }

		internal static void Send(MonoBehaviour mb, string message, object arg = null)
		{
			Type type = mb.GetType();
			var key = (type, message);
			if (!_methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(message, All | BindingFlags.DeclaredOnly);
				_methods[key] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				errors.Add(type.Name + "." + message + ": " + inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
				// Unity logs an exception thrown by a message as an error with its stack trace;
				// this stub logs one plain line and keeps the trace in errors.
				Debug.Log(inner.GetType().Name + " in " + type.Name + "." + message + ": " + inner.Message);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && Live(mb)) Send(mb, "OnEnable");
		}

		static void Subtree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform c in go.transform.children) if (c.gameObject.activeSelf) Subtree(c.gameObject, list);
		}

		internal static void Activation(GameObject go, bool active)
		{
			if (loading || go.isAsset) return;
			var list = new List<GameObject>();
			Subtree(go, list);
			foreach (var g in list)
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed)
					{
						if (active) Wake(mb);
						else if (mb.enabled) Send(mb, "OnDisable");
					}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (loading || !(b is MonoBehaviour mb) || !Live(b)) return;
			if (mb.enabled) Wake(mb);
			else Send(mb, "OnDisable");
		}

		static MonoBehaviour[] Ordered()
		{
			// OrderBy is stable, so scripts sharing an order value run in the order they were
			// added; Unity makes no such promise for equal values.
			return _ordered ?? (_ordered = scripts.OrderBy(s => executionOrder.TryGetValue(s.GetType(), out int o) ? o : 0).ToArray());
		}

		// Awake and OnEnable for everything a scene builder made while loading
		internal static void EndLoading()
		{
			loading = false;
			foreach (var mb in Ordered())
				if (Live(mb) && !mb.awoken) Wake(mb);
		}

		internal static void StartPending()
		{
			foreach (var mb in Ordered())
				if (!mb.started && mb.awoken && mb.enabled && Live(mb)) { mb.started = true; Send(mb, "Start"); }
		}

		internal static void Call(string message)
		{
			StartPending();
			foreach (var mb in Ordered())
				if (mb.started && mb.enabled && Live(mb)) Send(mb, message);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) _doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void EndOfFrame()
		{
			var due = _doomed.FindAll(d => d.Value <= Time.time);
			_doomed.RemoveAll(d => d.Value <= Time.time);
			foreach (var d in due)
			{
				if (d.Key.destroyed) continue;
				if (d.Key is GameObject go) { go.transform.SetParentQuietly(null); Kill(go); }
				else if (d.Key is Component c) KillComponent(c);
			}
		}

		// everything goes, as when the player loads another scene and its prefabs
		internal static void Clear()
		{
			foreach (var go in objects.ToArray()) if (go.transform.parent == null) Kill(go);
			_doomed.Clear();
		}

		static void Kill(GameObject go)
		{
			foreach (Transform c in go.transform.children.ToArray()) Kill(c.gameObject);
			foreach (var c in go.components.ToArray()) KillComponent(c);
			go.destroyed = true;
			objects.RemoveAll(o => ReferenceEquals(o, go));
		}

		static void KillComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.enabled && Live(mb)) Send(mb, "OnDisable");
				if (mb.awoken) Send(mb, "OnDestroy");
				scripts.RemoveAll(s => ReferenceEquals(s, mb));
				_ordered = null;
			}
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.RemoveAll(o => ReferenceEquals(o, c));
		}

		// prefabs: kept out of the scene, never sent messages
		internal static void MakeAsset(GameObject go)
		{
			go.isAsset = true;
			foreach (Transform c in go.transform.children) MakeAsset(c.gameObject);
		}

		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, (Component)pair.Value, c.GetType(), map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Value is Component c) Added(c, false);
			if (!loading && copy.activeSelf) Activation(copy, true);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, true) { layer = src.layer, _activeSelf = src.activeSelf };
			map[src] = go;
			foreach (var c in src.components)
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				if (c is Behaviour b) ((Behaviour)copy).SetEnabledQuietly(b.enabled);
			}
			Transform st = src.transform, t = go.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			CopyFields(st, t, st.GetType(), map);
			if (parent != null) t.SetParentQuietly(parent);
			objects.Add(go);
			foreach (Transform child in st.children) CloneTree(child.gameObject, t, map);
			return go;
		}

		// Unity copies what it serializes: public fields of the game's scripts, every field of its own components
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			bool engineType = type.Assembly == typeof(Object).Assembly;
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				if (t == typeof(Transform)) break;
				foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					// Private fields are skipped here even with [SerializeField], which Unity
					// copies; only public fields of serialized types carry over to the clone.
					if (!engineType && (!f.IsPublic || !Serialized(f.FieldType))) continue;
					f.SetValue(to, CloneValue(f.GetValue(from), map));
				}
			}
		}

		// a scene or prefab object holds what Unity serialized: empty strings, arrays and lists, and its [Serializable] classes
		static void SerializedDefaults(object o)
		{
			for (Type t = o.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (f.IsInitOnly || f.GetValue(o) != null || !Serialized(ft)) continue;
					object v = ft == typeof(string) ? "" : ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0)
						: ft == typeof(AnimationCurve) ? new AnimationCurve()
						: ft.IsClass && !typeof(Object).IsAssignableFrom(ft) ? Activator.CreateInstance(ft, true) : null;
					if (v != null && !(v is Array) && !(v is IList) && !(v is AnimationCurve) && !(v is string)) SerializedDefaults(v);
					if (v != null) f.SetValue(o, v);
				}
		}

		static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.Assembly == typeof(Object).Assembly || (t.IsSerializable && !t.IsGenericType);
		}

		static object CloneValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (v is Array a)
			{
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
				return na;
			}
			Type type = v.GetType();
			if (v is IList list && type.IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(type);
				foreach (var item in list) nl.Add(CloneValue(item, map));
				return nl;
			}
			if (!type.IsValueType && type.IsSerializable && type.Assembly != typeof(Object).Assembly)
			{
				object copy = Activator.CreateInstance(type, true);
				foreach (var f in type.GetFields(All))
					if (!f.IsInitOnly && !f.IsNotSerialized) f.SetValue(copy, CloneValue(f.GetValue(v), map));
				return copy;
			}
			return v;
		}
	}
}
