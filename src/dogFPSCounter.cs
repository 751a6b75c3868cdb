/*
 * Shows a frames-per-second figure on the attached UI Text, taken from one frame's delta time
 * every 0.75 seconds and rounded to two decimals.
 */
using UnityEngine;

public class dogFPSCounter : MonoBehaviour {

	UnityEngine.UI.Text _theText;

	float fps;
	float _refresh = 0.75f;

	void Start() {

		_theText = GetComponent<UnityEngine.UI.Text>();
	}

	void LateUpdate() {

		if (_refresh < 0.75f) {

			_refresh += Time.deltaTime;

		} else {

			_refresh = 0f;

			fps = 1f/Time.deltaTime;
			// Rounds to hundredths, e.g. a delta of 0.017 s gives 58.8235, then 5882.35 rounded to
			// 5882, then 58.82.
			fps = Mathf.Round(fps * 100f) / 100f;
		}

		_theText.text = fps.ToString();
	}
}
