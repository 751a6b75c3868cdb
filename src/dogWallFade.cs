/*
 * Fades a wall in while the game is spawning or playing a level. In any other phase it fades the
 * wall out at 1.5 times the speed and destroys it.
 */
using UnityEngine;
public class dogWallFade : MonoBehaviour {
	
	private dogGameScript _theGame;
	private Renderer _rend;
	private Color _defaultColor;
	private Color _clearColor;
	private float _clock = 0;
	
	void Awake () {
		
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_rend = GetComponent<Renderer>();
		_defaultColor = _rend.material.color;
		// The transparent end of the fade is the default color scaled by the game's clearAlpha;
		// the wall starts there.
		_clearColor = _defaultColor * _theGame.clearAlpha;
		_rend.material.color = _clearColor;
	}
	
	
	void LateUpdate () {
		
		if (dogGamePhases.gamePhase == "Level Spawning" || dogGamePhases.gamePhase == "Level In Game") {
			// Fade In
			if (_clock < 1){
				_clock += Time.deltaTime;
				// The clock stops at about 1, holding the wall at its default color.
				_rend.material.color = Color.Lerp(_clearColor, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
			}
		}
		else{
			// Fade Out
			if (!(dogGamePhases.gamePhase == "Level Spawning") && !(dogGamePhases.gamePhase == "Level In Game")) {
				_clock -= Time.deltaTime * 1.5f;
				_rend.material.color = Color.Lerp(_clearColor, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
			}
			// Once the clock falls to zero or below, the wall object is removed.
			if (_clock <= 0){
				Destroy(gameObject);
			}
		}
	}
}
