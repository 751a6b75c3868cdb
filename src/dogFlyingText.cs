/*
 * Animates a UI Text in the same way as the flying buttons. It starts hidden at an offset, waits
 * out a fuse, then slides and fades in while on, and fades out and jumps back while off. Its color
 * comes from the palette, red, blue or default. On a UI page, on follows the page, and title text
 * shows only for the current language. A nonzero life turns the text off that many seconds after
 * it is fully in and marks it used, so it stays hidden until the page closes.
 */
using UnityEngine;

public class dogFlyingText : MonoBehaviour {

	dogGameScript _theGame;

	public UnityEngine.UI.Text theText;

	public bool onUIPage;
	dogUIPage _thePage;

	public bool on;
	bool _switchingOnOff;

	Vector3 _startPos;
	public float startDistance;
	public float moveSpd;
	public float fadeSpd;
	public bool reverse;
	public bool upAndDown;
	float _reverser = 1;
	Vector3 _dir;

	public Color defaultColor;
	public Color clearColor;

	public bool redText;
	public bool blueText;

	public bool otherColor;
	Color _targetColor;

	float _clock;
	public float fuse;
	float _fuseDefault;

	public float life;
	float _lifeClock;
	public bool used;

	public bool disableOnOff;

	public bool variableFuse;
	public bool variableDistance;

	public bool titleText;
	public dogWhichLanguage titleLanguage;

	void Start() {

		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();

		theText = GetComponent<UnityEngine.UI.Text>();

		on = false;
		theText.enabled = false;

		if (reverse) {

			_reverser = -1;
		}

		// Random factors of 0.5 to 2 are applied once, e.g. a distance of 40 becomes 20 to 80.
		if (variableDistance) {

			startDistance *= Random.Range(0.5f, 2f);
		}

		if (variableFuse) {

			fuse *= Random.Range(0.5f, 2f);
		}

		if (upAndDown) {

			_dir = Vector3.up;

		} else {

			_dir = Vector3.right;
		}

		_startPos = theText.rectTransform.localPosition;

		theText.rectTransform.localPosition = 
			theText.rectTransform.localPosition + _dir * startDistance * _reverser;

		if (redText) {

			defaultColor = _theGame.colorManager.palette[4];
		
		} else if (blueText) {

			defaultColor = _theGame.colorManager.palette[2];

		} else {

			defaultColor = _theGame.colorManager.palette[1];
		}

		clearColor = defaultColor * _theGame.clearAlpha;
		theText.color = clearColor;

		// The fuse is saved after randomizing, so every later reset reuses that same value.
		_fuseDefault = fuse;

		_lifeClock = life;

		if (onUIPage) {

			_thePage = transform.parent.GetComponentInParent<dogUIPage>();
		}
	}

	void LateUpdate() {

		// Colors are re-read from the palette each frame unless otherColor is set.
		if (!otherColor) {

			if ((redText && defaultColor != _theGame.colorManager.palette[4]) || 
				(blueText && defaultColor != _theGame.colorManager.palette[2]) || 
				(!redText && !blueText && defaultColor != _theGame.colorManager.palette[4])) {

				if (redText) {

					defaultColor = _theGame.colorManager.palette[4];

				} else if (blueText) {

					defaultColor = _theGame.colorManager.palette[2];

				} else {

					defaultColor = _theGame.colorManager.palette[1];
				}

				clearColor = defaultColor * _theGame.clearAlpha;

				// The shown color is only overwritten when fully in; during a fade the lerp
				// already picks up the new colors.
				if (on && _clock >= 1f) {

					theText.color = defaultColor;
				}
			}
		}

		if (onUIPage) {

			// used keeps a timed-out text hidden while its page stays on; closing the page clears
			// it.
			if (_thePage.pageOn && !used) {

				if (!titleText || titleText && titleLanguage == _theGame.translationManager.language) {

					on = true;
				}

			} else if (!_thePage.pageOn) {

				on = false;
				used = false;
			}
		}

		if (on && _clock < 1f) {

			if (fuse > 0f) {

				fuse -= Time.deltaTime;

			} else {

				// The text stays disabled through the fuse and appears only when movement begins.
				if (!theText.enabled) {

					theText.enabled = true;
				}

				_clock += moveSpd * Time.deltaTime;

				theText.rectTransform.localPosition = 
					_startPos + _dir * startDistance * _reverser * 
						_theGame.theCurves.textSlideIn.Evaluate(_clock);

				theText.color = 
					Color.Lerp(
						clearColor,
						defaultColor,
						_theGame.theCurves.basicFadeInOut.Evaluate(
							_clock
						)
					);

				if (_clock > 1f) {

					_clock = 1f;
				}
			}

		} else if (!on && _clock > 0f) {

			_clock -= fadeSpd * Time.deltaTime;

			float inverser = 1f - _clock;

			theText.color = 
				Color.Lerp(
					defaultColor,
					clearColor,
					_theGame.theCurves.basicFadeInOut.Evaluate(
						inverser
					)
				);

			if (_clock < 0f) {

				_clock = 0f;

				// At zero the text is pushed back to its start offset and hidden, ready to replay.
				theText.rectTransform.localPosition = 
					theText.rectTransform.localPosition + _dir * startDistance * _reverser;

				fuse = _fuseDefault;
				theText.enabled = false;

				if (disableOnOff) {

					enabled = false;
				}
			}
		}

		// Life counts only while fully in; a life of 0 never counts down. With life 2 the text
		// hides 2 seconds after arriving, and the timer resets for next time.
		if (on && _lifeClock != 0 && _clock == 1) {

			_lifeClock -= Time.deltaTime;

			if (_lifeClock <= 0) {

				on = false;
				used = true;
				_lifeClock = life;
			}
		}
	}
}
