/*
 * Makes a palette item drop in from above while its canvas is enabled and rise away when disabled.
 * Each direction starts after its own random delay. Items whose name contains "player" also get a
 * circle outline in palette color 10.
 */
using UnityEngine;

public class dogPaletteItem : MonoBehaviour {

	dogGameScript _theGame;
	Canvas _theCanvas;
	LineRenderer _lineRend;
	Transform _shadow;

	Vector3 _startPos;
	float _offset = 30f;
	float _clock;
	float _delay;
	float _spd = 0.9f;

	void Awake() {

		// Resets the parent in Awake so Start records start positions relative to a zeroed parent.
		if (transform.parent.localPosition != Vector3.zero) {

			transform.parent.localPosition = Vector3.zero;
		}
	}

	void Start () {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theCanvas = GetComponentInParent<Canvas>();

		// Offset becomes 30 to 60 units above the resting spot.
		_offset *= Random.Range(1f, 2f);

		_startPos = transform.position;
		transform.position += Vector3.up * _offset;

		_delay = Random.Range(0f, 0.5f);

		if (name.Contains("player")) {

			_lineRend = transform.Find("PaletteItem_playerCircle").GetComponent<LineRenderer>();

			dogLineEffects.MakeCircle(_lineRend, 180, 360f, 3f, 7f);
			_lineRend.transform.Translate(Vector3.back * 0.3f);
			_lineRend.SetColors(
				_theGame.colorManager.palette[10], 
				_theGame.colorManager.palette[10]
			);
		}
	}

	void LateUpdate () {

		if (_theCanvas.enabled) {

			if (_clock < 1f) {

				if (_delay <= 0f) {

					_clock += Time.deltaTime * _spd;

				} else {

					_delay -= Time.deltaTime;
				}

				// Arrival clamps at 1 and picks a 0 to 0.3 second delay for the exit.
				if (_clock > 1f) {

					_clock = 1f;
					_delay = Random.Range(0f, 0.3f);
				}
			}

			transform.position = 
				_startPos + 
				Vector3.up * _offset * 
				_theGame.theCurves.textSlideIn.Evaluate(_clock);

		} else if (_clock != 0f) {

			if (_clock > 0f) {

				if (_delay <= 0f) {

					// Exits at 1.6 times the entry rate, 1.44 per second, so about 0.7 seconds.
					_clock -= Time.deltaTime * 1.6F * _spd;

				} else {

					_delay -= Time.deltaTime;
				}

				if (_clock < 0f) {

					_clock = 0f;
					// Back at zero, a fresh 0 to 0.5 second delay is set for the next entry and
					// updates stop.
					_delay = Random.Range(0f, 0.5f);
				}
			}

			transform.position = 
				_startPos + 
				Vector3.up * _offset * 
					(1f - _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		}

	}
}
