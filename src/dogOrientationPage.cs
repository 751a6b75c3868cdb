/*
 * Overlay shown while uiManager.gameCenterSafe is false, fading in a black backing and an image.
 * Once the flag is true, it waits 20 frames, fades out, hides its canvas and retries the Game
 * Center action chosen by whichBoard. It then disables itself.
 */
using UnityEngine;

public class dogOrientationPage : MonoBehaviour {

	dogGameScript _theGame;

	Canvas _theCanvas;
	UnityEngine.UI.Image _blackBack;
	UnityEngine.UI.Image _theImage;

	float _clock;
	int _frameCount;

	public int whichBoard;

	void Start() {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theCanvas = GetComponent<Canvas>();
		_blackBack = transform.Find("blackBack").GetComponent<UnityEngine.UI.Image>();
		_theImage = transform.Find("orientationImage").GetComponent<UnityEngine.UI.Image>();
	}

	void LateUpdate() {

		if (_theGame.uiManager.gameCenterSafe) {

			// Needs 20 frames of the safe state in a row before fading; any unsafe frame resets
			// the count.
			if (_frameCount < 20) {

				_frameCount += 1;

			} else if (_clock > 0f) {

				_clock -= Time.deltaTime * 2f;

			} else {

				_clock = 0f;
				_theCanvas.enabled = false;
				RetryGameCenter();
				enabled = false;
			}

		} else {

			_theCanvas.enabled = true;
			_frameCount = 0;

			if (_clock < 1f) {

				_clock += Time.deltaTime * 1.7f;
			}
		}

		_blackBack.color = 
			new Color(0f, 0f, 0f, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		_theImage.color = 
			new Color(1f, 1f, 1f, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));


	}

	void RetryGameCenter() {

		// Values 0 to 3 pick leaderboards, achievements, daily leaderboard or login; any other
		// value does nothing.
		if (whichBoard == 0) {

			_theGame.uiManager.LeaderboardsButton();

		} else if (whichBoard == 1) {

			_theGame.uiManager.CheevoButton();

		} else if (whichBoard == 2) {

			_theGame.uiManager.DailyLeaderBoardButton();

		} else if (whichBoard == 3) {

			_theGame.uiManager.LoginToGameCenter(false);
		}
	}
}
