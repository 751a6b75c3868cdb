/*
 * Covers a palette button with a fading marker while the player lacks the stars for that palette,
 * keeping the button non-interactive meanwhile. The palette number is read from the parent's name
 * and picks its goal in paletteUnlockGoals. A clock rising or falling over about one second fades
 * the marker between a clear and a full version of palette colour 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogPalettePageStar : MonoBehaviour {

	dogGameScript 		_theGame;
	Renderer		 	_rend;
	dogFlyingButton 	_theButton;
	Text				_starGoalText;
	int 				_paletteNum;
	bool 				_paletteLocked;
	float 				_clock				= 0f;
	Color 				_defaultColor;
	Color				_clearColor;

	// Use this for initialization
	void Start () {
	
		_theGame 		= GameObject.Find ("TheGame").GetComponent<dogGameScript> ();
		_rend 			= GetComponent<Renderer> ();
		_theButton 		= transform.parent.GetComponent<dogFlyingButton> ();
		_starGoalText 	= transform.parent.Find ("StarGoal").GetComponent<Text> ();
		// Takes the single character at index 7 of the parent's name as the palette number,
		// counted from 1.
		_paletteNum 	= int.Parse( transform.parent.name.Substring (7,1) );

		_defaultColor 	= _theGame.colorManager.palette [1];
		_clearColor 	= _defaultColor * _theGame.clearAlpha;

		_rend.material.color = _theGame.colorManager.palette [1];
		_rend.enabled 	= false;
		_starGoalText.text 	= _theGame.colorManager.paletteUnlockGoals [_paletteNum -1] + "";
	}
	
	// Update is called once per frame
	void LateUpdate () {

		// Also true mid-fade, so the colours are recomputed then too; this picks up palette
		// changes.
		if(_rend.material.color != _theGame.colorManager.palette[1]) {
			_defaultColor 	= _theGame.colorManager.palette[1];
			_clearColor 	= _defaultColor * _theGame.clearAlpha;
		}

		if ( _theGame.uiManager.totalStarScore < _theGame.colorManager.paletteUnlockGoals[_paletteNum - 1] &&
		_theGame.uiManager.levelBundler.enableStarRequirements == true)
			_paletteLocked = true;
		else {
			_paletteLocked = false;
			// The goal text is cleared once the palette is unlocked.
			_starGoalText.text 	= string.Empty;
		}

		if( _theButton.on && _paletteLocked )
		{
			_theButton.theButton.interactable = false;
			
			if(_clock < 1)
				_clock += Time.deltaTime;
			
			_rend.enabled = true;
			_rend.material.color = Color.Lerp ( _clearColor, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate ( _clock ) );
		}
		else {
			if(_clock > 0) {
				_clock -= Time.deltaTime;
				_rend.material.color = Color.Lerp ( _clearColor, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate ( _clock ) );
			}
			else if(_clock < 0) {
				// Once the fade-out falls below 0, the marker is hidden and the button's
				// disableButton flag is cleared.
				if(_rend.enabled) _rend.enabled = false;
				_theButton.disableButton = false;
			}

			if( _theButton.theButton.interactable == false )
				_theButton.theButton.interactable = true;
		}
	}
}
