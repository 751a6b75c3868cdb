/*
 * Draws a fading copy of the player's threshold ring, spawned by the player whenever the threshold
 * has moved more than its copy rate. In Start it takes its color from whether the threshold is
 * growing or shrinking. Each LateUpdate it follows the player and fades out, then destroys itself
 * once its clock passes 1.
 */
using UnityEngine;

public class dogPlayerThresholdCopy : MonoBehaviour {
	
	dogGameScript _theGame;
	Transform _player;
	LineRenderer _lineRend;
	Color _startColor;
	Color _endColor;
	Color _currentColor;
	float _clock = 0;
	float _fadeSpd = 2;
	
	// Use this for initialization
	void Start () {
		
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_player = GameObject.Find("Player").transform;
		_lineRend = GetComponent<LineRenderer>();
		
		if (_theGame.player.thresholdGrowing){
			_startColor = _theGame.colorManager.palette[2];
			// Without active threshold scaling the fade speed drops to 0.7 for growth or rises to
			// 1.3 for shrinkage.
			if (!_theGame.thresholdScalingAcive){
				_fadeSpd = 0.7f;
			}
		}
		else if (_theGame.player.thresholdShrinking){
			_startColor = _theGame.colorManager.palette[4];
			if (!_theGame.thresholdScalingAcive){
				_fadeSpd = 1.3f;
			}
		}
		
		_endColor = _startColor * new Color (1f,1f,1f,0f);
		// The ring starts already 80% of the way toward transparent.
		_startColor = Color.Lerp(_startColor, _endColor, 0.8f);
		dogLineEffects.MakeCircle(_lineRend, 180, 360, 6f, _theGame.playerThreshold);
		
	}
	
	void LateUpdate () {
		
		transform.position = _player.position + Vector3.forward;
		
		// Fade Process
		if (_clock < 1){
			_clock += Time.deltaTime * _fadeSpd;
		}
		else {
			Destroy (gameObject);
		}
		
		
		_currentColor = Color.Lerp(_endColor, _startColor, _theGame.theCurves.basicFadeInOut.Evaluate(1f - _clock));
		_lineRend.SetColors(_currentColor, _currentColor);
		
	}
}
