/*
 * A one-shot ring that fades and shrinks to a third of its size, then destroys itself. Start sets
 * the colors from the material at half alpha and plays the repulse sound unless the shared flag
 * shows it is already playing. LateUpdate drives both the fade and the shrink from one clock.
 */
using UnityEngine;

public class dogRepulserEffect : MonoBehaviour {

	private dogGameScript _theGame;

	private Renderer _rend;

	private float _clock;

	private Color _startColor;
	private Color _endColor;
	private Vector3 _startScale;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_rend = GetComponent<Renderer>();
		_startColor = _rend.material.color * new Color(1f, 1f, 1f, 0.5f);
		_endColor = _startColor * _theGame.clearAlpha;
		_startScale = transform.localScale;

		// The shared flag stops overlapping effects from stacking the same sound.
		if(_theGame.soundManager.playingRepulseSound == false){
		_theGame.soundManager.PlayDotRepulse();
		_theGame.soundManager.playingRepulseSound = true;
		}

	}
	
	// Update is called once per frame
	void LateUpdate () {

		// The early return skips the color and scale writes for an object that is already being
		// removed.
		if(_theGame.inGame == false){
			Destroy(gameObject);
			return;
		}

		if(_clock < 1f){
			// At 1.3 per second the effect lasts about 0.77 seconds.
			_clock += _theGame.myTimeDelta * 1.3f;
		}
		else{
			Destroy(gameObject);
		}

		_rend.material.color = Color.Lerp(_startColor, _endColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		transform.localScale = Vector3.Lerp(_startScale, _startScale * 0.33f, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));

	}

}
