/*
 * Floating penalty text: follows the player, moves its child text upward at 4 units per second,
 * fades it from the red-dot material color to clear over one second, then destroys itself.
 */
using UnityEngine;

public class dogScorePenaltyText : MonoBehaviour {

	dogGameScript _theGame;

	UnityEngine.UI.Text _theText;

	float _colorClock;
	Color _defaultColor;
	Color _clearColor;

	float _spd = 4f;

	void Start () {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theText = transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();

		_defaultColor = _theGame.matList.redDot_mat.color;
		_clearColor = _defaultColor * new Color(1f, 1f, 1f, 0f);
	}

	void LateUpdate () {
	
		// The parent is snapped to the player each frame while the child keeps its growing offset,
		// so the text rises above the player's current spot.
		transform.position = _theGame.player.transform.position;

		_theText.rectTransform.Translate(Vector3.up * _spd * Time.deltaTime);
		_colorClock += Time.deltaTime;
		_theText.color = Color.Lerp(_defaultColor, _clearColor, _colorClock);

		// Lerp is already fully clear at 1, so destroying just after loses nothing visible.
		if (_colorClock > 1) {

			Destroy(gameObject);
		}
	}
}
