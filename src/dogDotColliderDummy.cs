/*
 * Copies the parent dot's x scale uniformly onto this object after the frame's updates.
 */
using UnityEngine;

public class dogDotColliderDummy : MonoBehaviour {


	public Transform parentDot;

	void LateUpdate () {
		transform.localScale = Vector3.one * parentDot.localScale.x;
	}
}
