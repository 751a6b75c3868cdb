/*
 * Draws a pulsing ring around a parent dogDot. Start registers the ring on the dot, builds a
 * circle line, picks a half-alpha red or blue color and detaches from the parent. Update then
 * follows the dot, cycles the ring's scale between a minimum and a maximum, and fades its color by
 * scale. Shrinker dots run the cycle backwards.
 */
using UnityEngine;

public class dogDotCircle : MonoBehaviour {

	dogGameScript _theGame;
	dogLevelManager _levelManager;
	dogDot _parentDot;
	public LineRenderer lineRend;
	Renderer _lineRendRend;

	float _circleWidth = 7f;
	int _circleVerts = 32;
	float _startScale = 0.2f;
	public float scaleLerpPosition;
	float _maxScale = 2f;
	float _distanceBetweenMinMaxScale;
	public Color _startColor;
	public Color _clear;
	public bool dying;

	float _growSpd = 1f;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find ("TheGame").GetComponent<dogGameScript>();
		_levelManager = GameObject.Find ("TheGame").GetComponent<dogLevelManager>();

		_parentDot = transform.parent.GetComponent<dogDot>();
		lineRend = GetComponent<LineRenderer> ();
		_lineRendRend = lineRend.GetComponent<Renderer> ();

		_parentDot.dotCircle = this;
			

		dogLineEffects.MakeCircle (lineRend, _circleVerts, 360f, _circleWidth, _startScale);

		if (_parentDot.shrinker == true) {
			// A negative speed makes scaleLerpPosition fall, so the ring shrinks from max to min
			// and wraps at the lower end.
			_growSpd *= -1f;

			_startColor = _theGame.matList.redDot_mat.color * new Color(1f, 1f, 1f, 0.5f);
		}
		else {
			_startColor = _theGame.matList.blueDot_mat.color * new Color(1f, 1f, 1f, 0.5f);
		}

		_clear = _startColor * new Color(1f, 1f, 1f, 0f);

		lineRend.SetColors (_clear, _clear);



		// Once detached, the dot's scale no longer multiplies the ring's scale, so the position is
		// copied by hand each frame.
		transform.parent = null;

		// A random phase keeps neighbouring rings from pulsing in step.
		scaleLerpPosition = Random.Range (0f, 1f);

		if (_parentDot.locked) {
			_lineRendRend.enabled = false;
		}

	}
	
	// Update is called once per frame
	void Update () {
		// The ring animates only after the level's waitClock reaches 0.5 and while the dot is
		// free; a stuck dot pins the ring at start size on the dot.
		if (_levelManager.currentLevel.waitClock >= 0.5f && !(_parentDot.frozen || _parentDot.stuck || _parentDot.locked)) {
			UpdatePosAndColor ();
		}
		else if (_parentDot.stuck) {
			transform.localScale = Vector3.one * _startScale;
			transform.position = _parentDot.dotRender.position + Vector3.forward;
		}
			
	}


	void UpdatePosAndColor() {

		if (_lineRendRend.enabled == false) {
			_lineRendRend.enabled = true;
		}

		transform.position = _parentDot.dotRender.position + Vector3.forward;

		if (_parentDot.glass) {
			_startScale = _parentDot.transform.localScale.x;
		}
		else {
			_startScale = _parentDot.transform.localScale.x / 2f;
		}

		_maxScale = 1.75f + _parentDot.transform.localScale.x;
		_distanceBetweenMinMaxScale = _maxScale - _startScale;

		// Passing either end restarts the cycle and flags a bounce on the dot; the position is not
		// advanced on the wrapping frame.
		if (scaleLerpPosition > 1f) {
			scaleLerpPosition = 0f;
			_parentDot.scalerPulseBounce = true;
		}
		else if (scaleLerpPosition < 0f) {
			scaleLerpPosition = 1f;
			_parentDot.scalerPulseBounce = true;
		}
		else {
			scaleLerpPosition += _growSpd * Time.deltaTime;
		}

		transform.localScale = Vector3.Lerp (Vector3.one * _startScale, Vector3.one * _maxScale, scaleLerpPosition);

		// This is 1 at the smallest scale and 0 at the largest. For a non-glass dot of scale 1:
		// start 0.5, max 2.75, so scale 1.625 gives 0.5.
		float ratioOfScale = 1f - ((transform.localScale.x - _startScale) / (_distanceBetweenMinMaxScale));

		if (dying) {
			_startColor = Color.Lerp (_startColor, _clear, _parentDot.dyingSpd * Time.deltaTime); 

			if (_startColor.a < 0.01f) {
				this.enabled = false;
			}
		}


		Color colOut = Color.Lerp (_clear, _startColor, _theGame.theCurves.basicFadeInOut.Evaluate (ratioOfScale));
		lineRend.SetColors (colOut, colOut);
	}
}
