/*
 * Grows the object from zero scale to 1.5 times the playerScaleIn curve over half a second, then
 * holds that size.
 */
using UnityEngine;

public class dogIconRedDot : MonoBehaviour {

	dogGameScript _theGame;
	float _clock;

	void Start () {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		transform.localScale = Vector3.zero;
	}
	
	void LateUpdate () {
	
		if (_clock < 1f) {

			_clock += Time.deltaTime * 2f;
		}

		transform.localScale = 
			Vector3.one * _theGame.theCurves.playerScaleIn.Evaluate(_clock) * 1.5f;
	}
}
