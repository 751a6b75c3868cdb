/*
 * Spins this object about the z axis at 7 degrees per second.
 */
using UnityEngine;

public class dogMenuNucleus : MonoBehaviour {

	float 	_rotSpd = 7f;

	void Start () {
	
	}

	void LateUpdate () {
		transform.Rotate(Vector3.forward * - _rotSpd * Time.deltaTime);
	}
}
