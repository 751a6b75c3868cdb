/*
 * Passes safe-zone overlaps from this child trigger to the parent dogDot: it knocks the dot out
 * once per entry and resets it on exit.
 */
using UnityEngine;

public class dogDotCenterTrigger : MonoBehaviour {

	dogDot _theDot;

	// Use this for initialization
	void Start () {
		_theDot = transform.parent.GetComponent<dogDot>();
	}

	void OnTriggerStay2D(Collider2D thing) {
        if (thing.name.Contains("safeZone")) {
			if (_theDot.interactable) {
				// Because of this flag, KnockOutDot fires once per stay and not on every physics
				// step.
				if (_theDot.inSafeZone == false) {
					_theDot.inSafeZone = true;
					_theDot.KnockOutDot ();
				}
			}
        }
    }

    void OnTriggerExit2D(Collider2D thing) {
        if (thing.name.Contains("safeZone")) {
			_theDot.inSafeZone = false;
			_theDot.knockoutClock = -1f;
		}
    }
}
