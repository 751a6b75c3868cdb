/*
 * A UI button that slides in along one axis and fades in when its parent dogUIPage turns on, then
 * fades out and jumps back when the page turns off. Start moves it out to a randomized offset,
 * makes its colors clear and disables clicking. Each LateUpdate first refreshes its colors from
 * the palette or the unlock-page override. It then sets on from the page state and a random
 * activation wait, and moves clock between 0 and 1, forward after the fuse and backward on
 * fade-out. Child dogUIObjectOnOff objects are switched on during the slide-in and off when the
 * page closes.
 */
using UnityEngine;

public class dogFlyingButton : MonoBehaviour {

	dogGameScript _theGame;

	public UnityEngine.UI.Text theText;
	public UnityEngine.UI.Button theButton;

	dogUIPage _thePage;
	dogUIObjectOnOff[] _uiObjects;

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

	public bool hideOnWinPhone;

	public bool hasText = true;
	Color _textDefaultColor;
	Color _textClearColor;

	Color _buttonDefaultColor;
	Color _buttonClearColor;

	public bool colorOverrideForUnlockPage;
	public Color textDefaultColorUnlock;
	public Color buttonDefaultColorUnlock;

	public float clock;
	public float fuse;
	float _fuseDefault;
	float _fadeInSpdMod = 1.5f;

	float _activationWaitTime;
	float _maxWaitTime = 0.15f;

	public bool waitForPrompt;

	public bool disableButton;

	public bool ghostButton;

	void Start() {

		// Needs a GameObject named "TheGame" carrying dogGameScript, and it is read in Start
		// before any other setup.
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();

		// On Windows Phone three buttons, matched by exact object name, are moved, and any button
		// flagged hideOnWinPhone is deactivated.
		if (_theGame.windowsPhone) {

			if (name == "StartDaily Button") {

				transform.position = new Vector3(0f, transform.position.y, transform.position.z);
			}

			if (name == "DailyRestart Button") {

				transform.localPosition = new Vector3(
					transform.localPosition.x,
				    15f,
			    	transform.localPosition.z
				);
			}

			if (name == "DailyBack to Main Button") {

				transform.localPosition = new Vector3(
					transform.localPosition.x,
				    -15f,
			    	transform.localPosition.z
				);
			}

			if (hideOnWinPhone) {

				gameObject.SetActive(false);
			}
		}

		if (hasText) {

			theText = GetComponentInChildren<UnityEngine.UI.Text>();
		}

		theButton = GetComponent<UnityEngine.UI.Button>();

		_uiObjects = GetComponentsInChildren<dogUIObjectOnOff>();

		on = false;

		if (reverse) {

			_reverser = -1;
		}

		if (upAndDown) {

			_dir = Vector3.up;

		} else {

			_dir = Vector3.right;
		}

		_startPos = theButton.transform.localPosition;

		// Scales the distance by 0.75 to 1.25, e.g. 100 becomes 75 to 125, so buttons on one page
		// do not arrive in step.
		startDistance *= Random.Range(0.75f, 1.25f);

		// Parks the button at its start offset; the slide-in later places it at _startPos plus
		// this same offset scaled by the textSlideIn curve.
		theButton.transform.localPosition = 
			theButton.transform.localPosition + _dir * startDistance * _reverser;

		if (hasText) {

			_textDefaultColor = theText.color;
			_textClearColor = _textDefaultColor * _theGame.clearAlpha;
			theText.color = _textClearColor;
		}

		_buttonClearColor = _theGame.colorManager.palette[14] * _theGame.clearAlpha;
		theButton.image.color = _buttonClearColor;

		// Gives each button a fuse between 0.05 and 0.35 seconds, which is restored after every
		// fade-out.
		_fuseDefault = 0.2f + Random.Range(-.15f, .15f);
		fuse = _fuseDefault;

		_thePage = transform.parent.GetComponent<dogUIPage>();

		theButton.enabled = false;

		_activationWaitTime = Random.Range(0f, _maxWaitTime);
	}

	void LateUpdate() {

		// Colors are recomputed every frame so palette changes show up live; the unlock override
		// only re-applies when the button color differs from the override.
		if (colorOverrideForUnlockPage) {

			if (_buttonDefaultColor != buttonDefaultColorUnlock) {

				_buttonDefaultColor = buttonDefaultColorUnlock;
				_buttonClearColor = _buttonDefaultColor * _theGame.clearAlpha;

				if (hasText) {

					_textDefaultColor = textDefaultColorUnlock;
					_textClearColor = _textDefaultColor * _theGame.clearAlpha;
				}
			}

		} else {

			if (_buttonDefaultColor != _theGame.colorManager.palette[14]) {

				if (hasText) {

					_textDefaultColor = _theGame.colorManager.palette[1];
					_textClearColor = _textDefaultColor * _theGame.clearAlpha;
				}

				_buttonDefaultColor = _theGame.colorManager.palette[14];
			}

			// Once fully in, the button image is repainted if the palette color changed while it
			// was showing.
			if (on && clock == 1f && theButton.image.color != _theGame.colorManager.palette[14]) {

				theButton.image.color = _theGame.colorManager.palette[14];
			}

			_buttonClearColor = _buttonDefaultColor * _theGame.clearAlpha;
		}

		if (_thePage.pageOn) {

			// While waitForPrompt is set the wait does not count down, so a button with a positive
			// wait is not turned on here.
			if (_activationWaitTime <= 0f && !disableButton) {

				on = true;

			} else if (!waitForPrompt && _activationWaitTime > 0f) {

				_activationWaitTime -= Time.deltaTime;
			}

		} else {

			// Child objects are only told to turn off if the button was on, and on is cleared
			// after that check.
			if (_uiObjects.Length > 0 && on) {

				for (int i = 0; i < _uiObjects.Length; i++) {

					_uiObjects[i].turnOn = false;
				}
			}

			on = false;
		}

		if (on && clock < 1f) {

			if (fuse > 0f) {

				fuse -= Time.deltaTime;

			} else {

				clock += moveSpd * Time.deltaTime;

				theButton.transform.localPosition = 
					_startPos + _dir * startDistance * _reverser * 
						_theGame.theCurves.textSlideIn.Evaluate(clock);

				if (hasText) {

					// The fade curve is read at clock times 1.5, so at clock 0.5 it is read at
					// 0.75 and the color settles before the slide ends.
					theText.color = 
						Color.Lerp(
							_textClearColor,
							_textDefaultColor,
							_theGame.theCurves.basicFadeInOut.Evaluate(
								clock * _fadeInSpdMod
							)
						);
				}

				theButton.image.color = 
					Color.Lerp(
						_buttonClearColor,
						_buttonDefaultColor,
						_theGame.theCurves.basicFadeInOut.Evaluate(
							clock * _fadeInSpdMod
						)
					);

				// The clamp keeps clock at exactly 1, which the repaint check above and the end of
				// this branch depend on.
				if (clock > 1f) {

					clock = 1f;
				}

				// The first child's flag tells whether the children were already switched on, so
				// this runs once per slide-in; children fade at 1.2 times fadeSpd.
				if (_uiObjects.Length > 0 && !_uiObjects[0].turnOn) {

					for (int i = 0; i < _uiObjects.Length; i++) {

						_uiObjects[i].turnOn = true;
						_uiObjects[i].fadeSpd = fadeSpd * 1.2f;
					}
				}
			}

		} else if (!on && clock > 0f) {

			// Fade-out only changes colors; the position is left where the slide-in put it until
			// the clock reaches zero.
			clock -= fadeSpd * Time.deltaTime;

			float inverser = 1f - clock;

			if (hasText) {

				theText.color = 
					Color.Lerp(
						_textDefaultColor,
						_textClearColor,
						_theGame.theCurves.basicFadeInOut.Evaluate(
							inverser
						)
					);
			}

			theButton.image.color = 
				Color.Lerp(
					_buttonDefaultColor,
					_buttonClearColor,
					_theGame.theCurves.basicFadeInOut.Evaluate(
						inverser
					)
				);

			if (clock < 0f) {

				clock = 0f;

				// At zero the button is pushed back out by the start offset, and the fuse and wait
				// are reset, so the next page-on replays the whole entry.
				theButton.transform.localPosition = 
					theButton.transform.localPosition + _dir * startDistance * _reverser;

				fuse = _fuseDefault;

				_activationWaitTime = Random.Range(0f, _maxWaitTime);

				if (disableButton) {

					// A disableButton button turns this component off after its first full
					// fade-out.
					enabled = false;
				}
			}
		}

		// Clicking is allowed only while on and clock is at least 0.75; a ghostButton is never
		// enabled here.
		if (clock < 0.75f || !on) {

			theButton.enabled = false;

		} else if (clock <= 0f) {

			theButton.image.enabled = false;

		} else if (!ghostButton) {

			theButton.enabled = true;
			theButton.image.enabled = true;
		}
	}
}
