/*
 * A music or sound-effects mute toggle, chosen by whether the object name contains "Music" or
 * "SFX". Start restores the muted flag from PlayerPrefs. ToggleSwitch flips it, stores it and
 * starts a bounce. LateUpdate shows the filled or empty box and pushes the flag into soundManager.
 * The toggle scales in only on the top Settings page and scales out elsewhere.
 */
using UnityEngine;

public class dogMuteButtons : MonoBehaviour {

	dogGameScript _theGame;
	Collider2D _col2d;

	Renderer _rend;
	Renderer _emptyRend;
	Renderer _shadowRend;
	Renderer _emptyShadowRend;

	float _clock;
	float _scaler;

	public bool muted;

	public float bounceItClock = 1f;

	void Awake() {

		// The scale set in the editor is kept as the full size before the object is hidden.
		_scaler = transform.localScale.x;
		transform.localScale = Vector3.zero;
	}

	void Start() {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_col2d = GetComponent<Collider2D>();

		_rend = GetComponent<Renderer>();
		_emptyRend = transform.Find("EmptyBox").GetComponent<Renderer>();
		_shadowRend = transform.Find("Shadow").GetComponent<Renderer>();
		_emptyShadowRend = transform.Find("EmptyShadow").GetComponent<Renderer>();

		// Pushes the clock below zero so scale-in starts late, e.g. -0.3 needs about 0.19 s at the
		// 1.6 rate to reach 0.
		CreateTinyDelay();

		if (name.Contains("Music") && PlayerPrefs.GetInt("MusicMute") == 1) {

			_theGame.soundManager.muteMusic = true;
			muted = true;

		} if (name.Contains("SFX") && PlayerPrefs.GetInt("SFXMute") == 1) {

			_theGame.soundManager.mute = true;
			muted = true;
		}
	}

	void LateUpdate() {

		// Shown only on the main Settings page, when no settings subpage is open.
		if (_theGame.uiManager.currentPage == "Settings" && 
			_theGame.uiManager.currentSettingsPage == string.Empty) {

			if (_clock < 1f) {

				_clock += Time.deltaTime * 1.6f;

				transform.localScale = 
					Vector3.one * _scaler * 
					_theGame.theCurves.playerScaleIn.Evaluate(
						_clock
					);
			}

			if (!_col2d.enabled) {

				_col2d.enabled = true;
			}

			// Applied after the scale-in, so during a bounce the bounce curve sets the scale.
			if (bounceItClock < 1f) {

				bounceItClock += Time.deltaTime * 1.7f;

				transform.localScale = 
					Vector3.one * _scaler * 
					_theGame.theCurves.dotBounceCurve.Evaluate(
						bounceItClock
					);
			}

			if (!muted) {

				_rend.enabled = true;
				_shadowRend.enabled = true;
				_emptyRend.enabled = false;
				_emptyShadowRend.enabled = false;

				// Only a change of state touches soundManager; unmuting plays
				// PlayButtonPress(true), muting music plays PlayButtonPress(false), and muting SFX
				// plays nothing.
				if (_theGame.soundManager.muteMusic && name.Contains("Music")) {

					_theGame.soundManager.muteMusic = false;

					_theGame.soundManager.PlayButtonPress(true);

				} else if (_theGame.soundManager.mute && name.Contains("SFX")) {

					_theGame.soundManager.mute = false;

					_theGame.soundManager.PlayButtonPress(true);
				}

			} else {

				_rend.enabled = false;
				_shadowRend.enabled = false;
				_emptyRend.enabled = true;
				_emptyShadowRend.enabled = true;

				if (!_theGame.soundManager.muteMusic && name.Contains("Music")) {

					_theGame.soundManager.muteMusic = true;

					_theGame.soundManager.PlayButtonPress(false);

				} else if (!_theGame.soundManager.mute && name.Contains("SFX")) {

					_theGame.soundManager.mute = true;
				}
			}

		} else {

			if (_clock > 0f) {

				_clock -= Time.deltaTime * 1.5f;

				if (_clock < 0f) {

					_clock = 0f;
				}

				transform.localScale = 
					Vector3.one * _scaler * 
					_theGame.theCurves.playerScaleOut.Evaluate(
						1f - _clock
					);

			} else if (_clock == 0f) {

				CreateTinyDelay();

				_rend.enabled = false;
				_emptyRend.enabled = false;
				_shadowRend.enabled = false;
				_emptyShadowRend.enabled = false;
			}

			if (_col2d.enabled) {

				_col2d.enabled = false;
			}

			bounceItClock = 1f;
		}
	}

	void CreateTinyDelay() {

		_clock -= Random.Range(0.1f, 0.5f);
	}

	public void BounceIt() {

		bounceItClock = 0f;
	}

	/// <summary>
	/// Only the flag and PlayerPrefs change here; LateUpdate applies the new state to soundManager
	/// while the Settings page shows.
	/// </summary>
	public void ToggleSwitch() {

		muted = !muted;
		BounceIt();

		if (muted) {

			if (name.Contains("Music")) {

				PlayerPrefs.SetInt("MusicMute", 1);

			} else if (name.Contains("SFX")) {

				PlayerPrefs.SetInt("SFXMute", 1);
			}

		} else {

			if (name.Contains("Music")) {

				PlayerPrefs.SetInt("MusicMute", 0);

			} else if (name.Contains("SFX")) {

				PlayerPrefs.SetInt("SFXMute", 0);
			}
		}
	}
}
