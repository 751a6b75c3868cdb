/*
 * Plays the player's end-of-level animation each frame while startLose or startWin is set, with
 * lose taking precedence. A circle sized to the current threshold fades in, in the lose or win
 * color. It then shrinks the player along a curve. Clearing both flags hides the circle and
 * rewinds the phase and clock.
 */
using UnityEngine;
public class dogPlayerFade : MonoBehaviour {
	
	private dogGameScript _theGame;
	
	public bool startLose;
	public bool startWin;
	public Transform fadeCircle;
	[HideInInspector]
	public Renderer fadeCircleRend;
	
	public float clock = 0;
	/// <summary>
	/// 0 while the circle fades in, 1 while the player shrinks.
	/// </summary>
	int _fadePhase = 0;
	
	// Use this for initialization
	void Start () {
		
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		
		fadeCircle = transform.Find("Player_fadeCircle");
		fadeCircleRend = fadeCircle.GetComponent<Renderer>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		UpdateFadeCircle();
		
	}
	
	void UpdateFadeCircle(){
		
		fadeCircle.localScale = Vector3.one * _theGame.playerThreshold;
		
		if (startLose){
			
			fadeCircleRend.enabled = true;
			// The clock stops advancing once it reaches 1, so each phase's curve is sampled up to
			// just past clock 1.
			if (clock < 1){
				clock += Time.deltaTime;
			}
			
			// Fade
			if (_fadePhase == 0){
				fadeCircleRend.material.color = Color.Lerp(_theGame.colorManager.palette[4] * new Color (1f,1f,1f,0f), _theGame.colorManager.palette[4], _theGame.theCurves.basicFadeInOut.Evaluate(clock * 2f));
				// The phase only advances when the faded alpha is exactly 1; the clock then
				// restarts for the shrink.
				if (fadeCircleRend.material.color.a == 1){
					_fadePhase++;
					clock = 0;
				}
			}
			
			// Shrink
			if (_fadePhase == 1){
				// The player stops being scaled once its x scale reaches zero or below.
				if (transform.localScale.x > 0){
					transform.localScale = Vector3.one * _theGame.theCurves.playerScaleOut.Evaluate(clock * 1.8f);
				}
			}
			
		}
		
		else if (startWin){
			
			fadeCircleRend.enabled = true;
			if (clock < 1){
				clock += Time.deltaTime;
			}
			
			// Fade
			if (_fadePhase == 0){
				fadeCircleRend.material.color = Color.Lerp(_theGame.colorManager.palette[2] * new Color (1f,1f,1f,0f), _theGame.colorManager.palette[2], _theGame.theCurves.basicFadeInOut.Evaluate(clock * 2f));
				if (fadeCircleRend.material.color.a == 1){
					_fadePhase++;
					clock = 0;
				}
			}
			
			// Shrink
			if (_fadePhase == 1){
				if (transform.localScale.x > 0){
					transform.localScale = Vector3.one * _theGame.theCurves.playerScaleOut.Evaluate(clock * 1.8f);
				}
			}

			// In tutorial levels, a finished shrink on a win flags the game as ready for the next
			// tutorial.
			if (_fadePhase == 1 && clock >= 1 && (_theGame.levelManager.currentLevel.tutorial)){
				_theGame.readyNextTutorial = true;
			}
			
		}
		
		// Reset
		else{
			// Resetting here means either flag restarts the whole sequence from the fade-in.
			fadeCircleRend.enabled = false;
			_fadePhase = 0;
			clock = 0;
		}
	}
	
	public void ResetFade(){
		fadeCircleRend.enabled = false;
	}
	
}
