/*
 * Drives one level button on a bundle ring. It moves out from the centre to its slot while the
 * bundle's readyDotPositions is set, and shows its number once the bundle's circle sweep has
 * passed it. Start turns the slot offset it was given into a local target, loads its star count
 * and lock state, and registers with the UI manager. The collider is live only while the dot rests
 * in its slot on the main page.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogLevelDot : MonoBehaviour {

	dogGameScript _theGame;
	Collider2D 		_col2d;
	Renderer 		_rend;
	Renderer 		_holeRend;
	Canvas 			_levelNumCanvas;
	Text 			_levelNumText;
	Text 			_displayScoreText;
	public Vector3	dotPosition 					= Vector3.zero;
	public int[] 	dotNumOutOfTotalDotsInBundle 	= { 0, 0 };
	public dogLevelBundle parentBundle;
	public int 		levelNum;
	public bool 	locked;
	int 			_stars;
	Vector3	 		_startPos 				= Vector3.zero;
	float 			_positionClock 			= 0;
	float			_positionClockSpd;
	public bool 	tutorialDot 			= false;

	void Start () {

		_theGame 			= GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_rend 				= GetComponent<Renderer>();
		_holeRend 			= transform.Find ("LevelSelectDot_hole").GetComponent<Renderer> ();
		_levelNumCanvas 	= transform.Find ("LevelNum_canvas").GetComponent<Canvas>();
		_levelNumText 		= _levelNumCanvas.transform.Find("LevelNum").GetComponent<Text>();
		_displayScoreText 	= transform.Find("LevelNum_canvas/Score Text").GetComponent<Text>();
		_col2d 				= GetComponent<Collider2D>();

		if(parentBundle.currentBundle != -1) _levelNumText.text 	= "" +levelNum;
		else 					_levelNumText.text 	= "t"; // Tutorial text!

		_levelNumCanvas.enabled = false;
		// Each dot gets its own speed, so the dots reach their slots at slightly different times.
		_positionClockSpd 		= Random.Range ( 1.5f,1.8f );

		if(parentBundle.currentBundle > -1) {
			RefreshBestTimeScore();
			RefreshLevelStatus(); // Run this method last
		} else { 
			locked = false;
			_holeRend.enabled = false;
		}

		// Push z position back
		transform.Translate(Vector3.back*.1f);

		_startPos = transform.localPosition;
		// The bundle set dotPosition as an offset from the centre. Adding the start position,
		// including the z push, makes it the local target.
		dotPosition += _startPos;
		_theGame.uiManager.levelDots.Add(this);
	}

	void FixedUpdate () {
		// Turning on/off level dot colliders
		if( transform.localPosition != dotPosition || _theGame.uiManager.currentPage != "Main Page") {
			_col2d.enabled 		= false;
		} else {
			_col2d.enabled 		= true;
		}
	}

	void LateUpdate () {
		
		if(_levelNumText.supportRichText) {
			_levelNumText.supportRichText = false;
		}
		if( parentBundle.readyDotPositions == true ) {
			
			if( _positionClock < 1f ) {
				_positionClock 							+= Time.deltaTime * _positionClockSpd;
				// Moves along the dot's direction out from the centre to radius 12, its slot, as the
				// curve falls from 1 to 0, then snaps to dotPosition.
				transform.localPosition 				= dotPosition.normalized * 12f * ( 1 - _theGame.theCurves.textSlideIn.Evaluate( _positionClock ) );
				
			} else {

				_positionClock 							= 1f;
				transform.localPosition 				= dotPosition;
				// How to check when 'this' level dot has passed over the bundle levelcircle a certain theta percentage?
				if(parentBundle.currentTheta/parentBundle.endTheta >= (dotNumOutOfTotalDotsInBundle[0]/Mathf.Max( dotNumOutOfTotalDotsInBundle[1] - 1.0f, 1f ) ) 
					&& locked == false )
				{
					// The label appears when the sweep fraction reaches index/(count-1). In a
					// 9-dot ring, dot 4 shows at 4/8, when 160 of 320 degrees are drawn. Locked
					// dots never show it.
					_levelNumCanvas.enabled 				= true;
					_levelNumText.fontSize 					= 3;
					_displayScoreText.fontSize 				= 3;
				}
			}
		} else if( _positionClock > 0 ) {
			// While the bundle closes, the clock falls at 3 per second and the dot slides from its
			// slot toward its start position.
			_positionClock 							-= Time.deltaTime*3;
			transform.localPosition 				= Vector3.Lerp(_startPos, dotPosition, _theGame.theCurves.basicFadeInOut.Evaluate(_positionClock));
		}
	}

	// This is ran on level dot instantiation()
	public void RefreshLevelStatus() {

		// Locked if the level is past PlayerIsOnLevel or past the game's level count, or if, with
		// requirements on, the star total is below the bundle threshold. The && binds before ||,
		// so only the star test pairs with the flag.
		if(levelNum > PlayerPrefs.GetInt("PlayerIsOnLevel") || levelNum > _theGame.levelManager.numberOfLevels 
			|| _theGame.uiManager.totalStarScore  < parentBundle.numOfStarsToUnlockBundle[parentBundle.currentBundle] && parentBundle.enableStarRequirements == true )
		{
			locked = true;
			_rend.material = _theGame.matList.lightGrey_mat;
		}
		else {
			locked = false;
			// Blue for a level with a stored best score above 0 or the one the player is on, red
			// otherwise.
			if(PlayerPrefs.GetFloat(_theGame.uiManager.bestScorePrefsString + levelNum.ToString()) > 0 || PlayerPrefs.GetInt("PlayerIsOnLevel") == levelNum ) {
				_rend.material = _theGame.matList.blueDot_mat;
			}
			else {
				_rend.material = _theGame.matList.redDot_mat;
				_levelNumText.GetComponent<dogTextColorPicker>().colorNum = 5; // Must manage color
			}
			_holeRend.enabled = false;
		}
	}

	
	// Display Best Time Scores
	public void RefreshBestTimeScore() {
		// starScores is indexed from 0, so level n reads entry n - 1. The stars also feed
		// currentBundleScore, which is rebuilt each time the dots are made.
		_stars 		= _theGame.uiManager.starScores[levelNum - 1];
		parentBundle.currentBundleScore += _stars;
		string txt 	= "";
		for(int i = 0; i < _stars; i++)
		{
			txt 	+= "•";
		}
		_displayScoreText.text 	= txt;
	}
}
