/*
 * An expanding circle outline that grows from scale 0.1 to 2 while fading from the grey dot color
 * to clear, then destroys itself. Start builds a 32-segment circle on the line renderer, shrinks
 * it, moves it one unit along z and records the colors. LateUpdate drives both the size and the
 * color from one clock through the same curve.
 */
using UnityEngine;

public class dogSafetyDeactivateEffect : MonoBehaviour {

	private dogGameScript _theGame;

	private LineRenderer _lineRend;

	private float _clock;
	private float _spd = 2f;
	private float _minRadius;
	private float _maxRadius;

	private Color _defaultColor;
	private Color _clearColor;


	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_lineRend = GetComponent<LineRenderer>();
		dogLineEffects.MakeCircle(_lineRend, 32, 360f, 5f, 1f);
		transform.localScale = Vector3.one * 0.1f;
		transform.Translate(Vector3.forward);

		_defaultColor = _theGame.matList.greyDotIn_mat.color;
		_clearColor = _defaultColor * _theGame.clearAlpha;

		_minRadius = 0.1f;
		_maxRadius = 2f;
	}

	// Update is called once per frame
	void LateUpdate () {
		if(_clock < 1f){
			// This clock uses Time.deltaTime rather than the game's myTimeDelta; at 2 per second
			// the effect lasts half a second.
			_clock += Time.deltaTime * _spd;
		}
		else{
			Destroy(gameObject);
		}

		transform.localScale = Vector3.one * Mathf.Lerp(_minRadius, _maxRadius, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		Color myColor = Color.Lerp(_defaultColor, _clearColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		// The same color is used at both ends, so the whole ring fades evenly.
		_lineRend.SetColors(myColor, myColor);

	}
}
