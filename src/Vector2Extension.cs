using UnityEngine;

/// <summary>
/// Rotates a Vector2 by an angle in degrees, counterclockwise for positive angles.
/// </summary>
public static class Vector2Extension {

	public static Vector2 Rotate(this Vector2 v, float degrees) {
		float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
		float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);
		return new Vector2(cos * v.x - sin * v.y, sin * v.x + cos * v.y);
	}
}
