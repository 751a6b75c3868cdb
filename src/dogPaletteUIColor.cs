/*
 * Colors one of three preview blocks for a palette and fades it with its parent flying button. The
 * palette number comes from the parent's name and the block number from this object's name. The
 * block fades in while the button is on and the palette is unlocked by stars, or star requirements
 * are off. Otherwise it fades out three times faster and disables its renderers.
 */
using UnityEngine;

public class dogPaletteUIColor : MonoBehaviour {

	dogGameScript _theGame;
	dogFlyingButton _theButton;

	int _fromPalette;
	int _blockNum;

	float _clock;

	Renderer _rend;
	Renderer _rendInner;

	Color[] _thePalette;

	Color _defaultColor;
	Color _clearColor;

	Color _defaultInnerColor;
	Color _clearInnerColor;

	void Start() {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theButton = transform.parent.GetComponent<dogFlyingButton>();

		_rend = GetComponent<Renderer>();
		_rendInner = transform.GetChild(0).GetComponent<Renderer>();

		// Reads one character, the eighth of the parent name, so only palette numbers 0 to 9 can
		// be named.
		_fromPalette = int.Parse(transform.parent.name.Substring(7, 1));
		_thePalette = _theGame.colorManager.GrabColorPalette(_fromPalette);

		// The fourteenth character picks the block: 1, 2 and 3 use palette colors 2/3, 4/5 and 6/7
		// for outer and inner; other values keep the material's color.
		_blockNum = int.Parse(name.Substring(13, 1));

		if (_blockNum == 1) {

			_rend.material.color = _thePalette[2];
			_rendInner.material.color = _thePalette[3];

		} else if (_blockNum == 2) {

			_rend.material.color = _thePalette[4];
			_rendInner.material.color = _thePalette[5];

		} else if (_blockNum == 3) {

			_rend.material.color = _thePalette[6];
			_rendInner.material.color = _thePalette[7];
		}


		_defaultColor = _rend.material.color;
		// Same color with alpha zero, used as the faded-out end of each lerp.
		_clearColor = _defaultColor * new Color(1, 1, 1, 0);

		_defaultInnerColor = _rendInner.material.color;
		_clearInnerColor = _defaultInnerColor * new Color(1, 1, 1, 0);

		_rend.material.color = _clearColor;
		_rend.enabled = false;

		_rendInner.material.color = _clearInnerColor;
		_rendInner.enabled = false;
	}

	void LateUpdate() {

		if (_theButton.on && 
		    (_theGame.uiManager.totalStarScore >= 
		     _theGame.colorManager.paletteUnlockGoals[_fromPalette - 1] || 
		     !_theGame.uiManager.levelBundler.enableStarRequirements)) {

			if (_clock < 1f) {

				_clock += Time.deltaTime;

			} else {

				_clock = 1f;
			}

			_rend.enabled = true;
			_rendInner.enabled = true;

			_rend.material.color = 
				Color.Lerp(_clearColor, _defaultColor, 
				           _theGame.theCurves.basicFadeInOut.Evaluate(_clock));

			_rendInner.material.color = 
				Color.Lerp(_clearInnerColor, _defaultInnerColor, 
				           _theGame.theCurves.basicFadeInOut.Evaluate(_clock));

		} else {

			if (_clock > 0f) {

				// Fades out at 3 per second, about a third of a second.
				_clock -= Time.deltaTime * 3f;

			} else {

				_clock = 0f;

				if (_rend.enabled) {

					_rend.enabled = false;
					_rendInner.enabled = false;
				}
			}


			_rend.material.color = 
				Color.Lerp(_clearColor, _defaultColor, 
				           _theGame.theCurves.basicFadeInOut.Evaluate(_clock));

			_rendInner.material.color = 
				Color.Lerp(_clearInnerColor, _defaultInnerColor, 
				           _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		}

	}

}
