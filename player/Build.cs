// Stands in for the Unity player: the helpers that make scene objects and prefabs in code, in place of the Inspector.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// <summary>
	/// Builds scene objects and prefabs in code. Each helper makes a GameObject or adds one
	/// component to it, sets the fields the Inspector would hold, and returns the result, so calls
	/// chain, as in Obj(...).Mesh(mat) or Ui(...).Add&lt;Text&gt;(). A renderer always gets a
	/// material: a new white one named after its object when none is passed. Prefab hands a
	/// finished object to Engine.MakeAsset and returns its Transform, ready for a prefab field.
	/// </summary>
	internal static class Build
	{
		/// <summary>
		/// Parents with worldPositionStays false, so x, y and z are local to the parent, or world
		/// coordinates when parent is null.
		/// </summary>
		internal static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>
		/// An extension form of AddComponent, so creation and setup read as one chain.
		/// </summary>
		internal static T Add<T>(this GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		internal static GameObject Scale(this GameObject go, float s)
		{
			go.transform.localScale = new Vector3(s, s, s);
			return go;
		}

		internal static GameObject Off(this GameObject go)
		{
			go.SetActive(false);
			return go;
		}

		internal static Material Mat(string name, Color c)
		{
			return new Material(name) { color = c };
		}

		// a blank mesh with its renderer; every renderer gets a material, as every one in the scenes had
		internal static MeshRenderer Mesh(this GameObject go, Material mat = null)
		{
			// The mesh stays empty and is named after its object; only the renderer and its
			// material carry anything.
			go.Add<MeshFilter>().mesh = new Mesh { name = go.name };
			var r = go.Add<MeshRenderer>();
			r.sharedMaterial = mat ?? Mat(go.name, Color.white);
			return r;
		}

		internal static LineRenderer Line(this GameObject go, Material mat = null)
		{
			var r = go.Add<LineRenderer>();
			r.sharedMaterial = mat ?? Mat(go.name, Color.white);
			return r;
		}

		internal static GameObject Ui(string name, Transform parent, float x = 0f, float y = 0f)
		{
			// A UI object is a plain object given a RectTransform, with x and y local to its
			// parent.
			var go = Obj(name, parent, x, y);
			go.Add<RectTransform>();
			return go;
		}

		/// <summary>
		/// Each text gets its own white material named after it; the font size defaults to 30.
		/// </summary>
		internal static Text Txt(string name, Transform parent, string text, Font font, float x = 0f, float y = 0f, int size = 30)
		{
			var t = Ui(name, parent, x, y).Add<Text>();
			t.text = text;
			t.font = font;
			t.fontSize = size;
			t.material = Mat(name, Color.white);
			return t;
		}

		/// <summary>
		/// thisPage keeps the name given here even if the object is renamed later, as MainLev does
		/// with two pages.
		/// </summary>
		internal static Canvas Page(string page, Transform parent, bool settingsPage = false)
		{
			var go = Ui(page, parent);
			var canvas = go.Add<Canvas>();
			go.Add<CanvasScaler>();
			var p = go.Add<dogUIPage>();
			p.thisPage = page;
			p.settingsPage = settingsPage;
			return canvas;
		}

		internal static AudioSource Sound(GameObject on, string clip, float length)
		{
			var s = on.Add<AudioSource>();
			s.clip = new AudioClip(clip, length);
			return s;
		}

		internal static BoxCollider2D Box(this GameObject go, float w = 1f, float h = 1f, bool trigger = false)
		{
			var c = go.Add<BoxCollider2D>();
			c.size = new Vector2(w, h);
			c.isTrigger = trigger;
			return c;
		}

		internal static CircleCollider2D Circle(this GameObject go, float r = 1f, bool trigger = false)
		{
			var c = go.Add<CircleCollider2D>();
			c.radius = r;
			c.isTrigger = trigger;
			return c;
		}

		internal static Rigidbody2D Body(this GameObject go, RigidbodyType2D type)
		{
			var rb = go.Add<Rigidbody2D>();
			rb.bodyType = type;
			return rb;
		}

		// Keys with zero tangents, so each stretch eases in and out
		internal static AnimationCurve Curve(params float[] timesAndValues)
		{
			// Integer division pairs the values and drops any odd trailing one; Curve(0, 0, 0.5f,
			// 1, 1, 0) gives keys (0,0), (0.5,1), (1,0).
			var keys = new Keyframe[timesAndValues.Length / 2];
			for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(timesAndValues[2 * i], timesAndValues[2 * i + 1]);
			return new AnimationCurve(keys);
		}

		// a finished prefab: kept out of the scene until something instantiates it
		internal static Transform Prefab(GameObject go)
		{
			// Engine.MakeAsset takes the finished object; the returned Transform fills prefab
			// fields.
			Engine.MakeAsset(go);
			return go.transform;
		}
	}
}
