/*
 * Plays a short ring flash. The clock runs at four units per second, so within about a quarter
 * second the fade curve drives both the color and the scale (1 plus twice the curve, so 3 at a
 * curve value of 1). The object then destroys itself.
 */
using UnityEngine;

public class dogDotGlassCircle : MonoBehaviour {
	dogGameScript _theGame;
	LineRenderer _lineRend;

	public Color startColor;
	public Color endColor;
	Color _currentColor;
	float _clock;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find ("TheGame").GetComponent<dogGameScript> ();
		_lineRend = GetComponent<LineRenderer> ();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		_clock += 4f * Time.deltaTime;

		_currentColor = Color.Lerp (startColor, endColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		_lineRend.SetColors (_currentColor, _currentColor);
		transform.localScale = Vector3.one * (1f + _theGame.theCurves.basicFadeInOut.Evaluate (_clock) * 2f);

		if(_clock > 1f){
			Destroy (this.gameObject);
		}
	}
}
