// Stand-in for the Unity engine: renderers, materials, meshes and the orthographic camera. Data only: nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureScale = new Vector2(1f, 1f), mainTextureOffset;
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Material source)
		{
			name = source.name; color = source.color; mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
			foreach (var c in source.colors) colors[c.Key] = c.Value;
			foreach (var f in source.floats) floats[f.Key] = f.Value;
		}

		internal Material(string name) { this.name = name; }

		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		/// <summary>
		/// Only "_MainTex" is stored; any other property name is ignored here, while Unity keeps a
		/// scale for each texture property.
		/// </summary>
		public void SetTextureScale(string propertyName, Vector2 value) { if (propertyName == "_MainTex") mainTextureScale = value; }
		public void SetTextureOffset(string propertyName, Vector2 value) { if (propertyName == "_MainTex") mainTextureOffset = value; }
	}

	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public struct Bounds
	{
		public Vector3 min, max;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		bool _instanced;

		// the renderer's own copy, made the first time it is asked for, as in Unity
		public Material material
		{
			get
			{
				if (!_instanced && _material != null) { _material = new Material(_material) { name = _material.name + " (Instance)" }; }
				_instanced = true;
				return _material;
			}
			set { _material = value; _instanced = true; }
		}

		public Material sharedMaterial { get { return _material; } set { _material = value; _instanced = false; } }

		public Bounds bounds
		{
			get
			{
				// The bounds are a box of the transform's scale around its position, ignoring the
				// mesh and the rotation; Unity's bounds enclose the actual geometry in world
				// space.
				Vector3 p = transform.position, h = transform.lossyScale * 0.5f;
				h = new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z));
				return new Bounds { min = p - h, max = p + h };
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public Color startColor = Color.white, endColor = Color.white;
		public float startWidth = 1f, endWidth = 1f;
		internal Vector3[] positions = new Vector3[2];

		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class TrailRenderer : Renderer
	{
		public void Clear() { }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor = Color.black;

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		/// <summary>
		/// This always maps as an orthographic camera; Unity uses the camera's projection setting,
		/// which defaults to perspective.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 local = new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
			return transform.position + transform.rotation * local;
		}

		internal Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
		}
	}
}
