/*
 * Runs the level-select page of the main menu. It lays out one bundle of level dots on a ring,
 * slides the page on and off screen, draws the circle that sweeps through the dots, and drives the
 * bundle name, star score, required-star and lock displays. Start builds the per-bundle tables
 * once. LateUpdate reads number keys into changeToBundle and switches page only after the old one
 * has fully closed, then calls ManageBundlePage, which creates dogLevelDot children, animates them
 * in and destroys them on close. The dots read readyDotPositions, currentTheta and endTheta from
 * here to time their own motion and labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class dogLevelBundle : MonoBehaviour {

	dogGameScript _theGame;
	[HideInInspector] public LineRenderer lineRend;
	public dogBundleIcon lockIcon;
	public dogBundleIcon starIcon;
	public List<dogLevelDot> 	levelDots 				= new List<dogLevelDot>();
	/// <summary>
	/// Overwritten in Start with the level count of each of the eight bundles. Its Length (8) also
	/// serves in LateUpdate as the index just past the last real bundle.
	/// </summary>
	public int[]				numOfLevelsPerBundle 	= new int[8];
	/// <summary>
	/// Running star totals needed to open each bundle, built in Start. Entry 7 is never assigned
	/// and stays 0.
	/// </summary>
	public int[] 				numOfStarsToUnlockBundle;
	/// <summary>
	/// Row i holds the first and last level number of bundle i, derived from numOfLevelsPerBundle.
	/// </summary>
	public int[,]				firstAndLastLevelPerBundle = new int[8, 2];
	public string[]				bundleNames ;
	public float[]		bundleScores = new float[8];
	public float				totalGameScore;
	/// <summary>
	/// Progress from 0 to 1 of the page sliding in from offScreenPosition. It rises while the page
	/// is on and falls while it closes.
	/// </summary>
	float 		_positionClock = 0;
	float 		_circleClock = 0;
	/// <summary>
	/// Swept angle in degrees. Each dot compares currentTheta/endTheta with its own index to decide
	/// when to show its label.
	/// </summary>
	public float 				currentTheta = 0;
	public float 				endTheta = 0;
	public bool 	on = false;
	public bool enableStarRequirements;
	public bool 	lockedBundle;
	public Vector3 offScreenPosition;
	/// <summary>
	/// Raised once the slide-in passes 0.6 and cleared on close. Dots move out to their slots only
	/// while this is true.
	/// </summary>
	public bool readyDotPositions = false;
	/// <summary>
	/// True once the first dot rests in its slot. It gates the left and right bundle buttons.
	/// </summary>
	public bool dotsDeployed = false;
	public int 		changeToBundle = 0;
	/// <summary>
	/// True while no page is showing, so a new bundle may be opened. It turns false as the page
	/// starts sliding in, and true again after the dots are destroyed.
	/// </summary>
	public bool 	offScreenReady = true;
	public bool changeToNextBundleToShowLock;
	public int currentBundle;
	public int 	currentBundleScore = 0; // this is the number of gold earned in the bundle
	bool		_playedDotsOpenSound = false;
	bool		_playedCircleFillSound = false;

	void Start () {

		_theGame 			= GameObject.Find("TheGame").GetComponent<dogGameScript>();
		// The LineRenderer on the first child draws the sweeping circle.
		lineRend 			= transform.GetChild (0).GetComponent<LineRenderer>();

		starIcon = GameObject.Find("LevelBundle StarIcon").GetComponent<dogBundleIcon>();
		lockIcon = GameObject.Find("LevelBundle LockIcon").GetComponent<dogBundleIcon>();

		#region Translate!
		// Only English names are set here. Other languages keep bundleNames as it stands until
		// TranslateBundleNames runs.
		if(_theGame.translationManager.language == dogWhichLanguage.English) {
			bundleNames = new string[] {"Alpha","Beta","Gamma","Delta","Epsilon","Zeta", "Eta", "Extra", "Tutorial"};
		}
		#endregion

		numOfLevelsPerBundle = new int [] {9,7,12,14,8,8,7, 15 };

		// Fill star bundle unlock array.
		numOfStarsToUnlockBundle = new int[ numOfLevelsPerBundle.Length ];
		numOfStarsToUnlockBundle[0] = 0;
		// Each threshold adds the previous one to the truncated product of the earlier bundle's
		// level count and a growing factor. For example, 9*1.25 gives 11, then 7*1.4 gives 9 for a
		// total of 20, and later entries are 39, 67, 87 and 111.
		numOfStarsToUnlockBundle[1] = (int)( numOfLevelsPerBundle[0] * 1.25f );
		numOfStarsToUnlockBundle[2] = (int)( numOfLevelsPerBundle[1] * 1.4f ) 	+ numOfStarsToUnlockBundle[1];
		numOfStarsToUnlockBundle[3] = (int)( numOfLevelsPerBundle[2] * 1.6f ) 	+ numOfStarsToUnlockBundle[2];
		numOfStarsToUnlockBundle[4] = numOfLevelsPerBundle[3] * 2 		+ numOfStarsToUnlockBundle[3];
		numOfStarsToUnlockBundle[5] = (int)( numOfLevelsPerBundle[4] * 2.5f ) 	+ numOfStarsToUnlockBundle[4];
		numOfStarsToUnlockBundle[6] = numOfLevelsPerBundle[5] * 3 		+ numOfStarsToUnlockBundle[5];
		lineRend.enabled = false;

		// Fill level-per-bundle array
		int prevBundleEndNum = 0;
		for(int i = 0; i < numOfLevelsPerBundle.Length; i++) {
			// Levels are numbered from 1 and run on across bundles. Bundle 0 covers 1 to 9, bundle
			// 1 covers 10 to 16, and bundle 7 covers 66 to 80.
			firstAndLastLevelPerBundle[i,0] = prevBundleEndNum + 1;
			firstAndLastLevelPerBundle[i,1] = prevBundleEndNum + numOfLevelsPerBundle[i];
			prevBundleEndNum = firstAndLastLevelPerBundle[i,1];
		}

		offScreenPosition = Vector3.right * 40f;

		// Check if User turned off star lock option. If not, default to on.
		int starRequirements = PlayerPrefs.GetInt("Enable Star Requirements");
		// A stored 0 (never set) or 2 turns requirements on and writes 2 back, and 1 turns them
		// off. Any other value leaves the field as it is.
		if( starRequirements == 0 || starRequirements == 2) {
			PlayerPrefs.SetInt("Enable Star Requirements", 2);
			enableStarRequirements = true;
		}
		else if(starRequirements == 1) {
			enableStarRequirements = false;
		}
	}

	void LateUpdate () {
		// If currently in main menu, accept input to navigate bundle pages via number keys.
		if ( _theGame.uiManager.inMain )
		{
			// Keys 1 to 7 pick bundles 0 to 6. Bundle 7 has no key.
			if( Input.GetKeyDown (KeyCode.Alpha1) ) 	changeToBundle = 0;
			if( Input.GetKeyDown (KeyCode.Alpha2) ) 	changeToBundle = 1;
			if( Input.GetKeyDown (KeyCode.Alpha3) ) 	changeToBundle = 2;
			if( Input.GetKeyDown (KeyCode.Alpha4) ) 	changeToBundle = 3;
			if( Input.GetKeyDown (KeyCode.Alpha5) ) 	changeToBundle = 4;
			if( Input.GetKeyDown (KeyCode.Alpha6) ) 	changeToBundle = 5;
			if( Input.GetKeyDown (KeyCode.Alpha7) ) 	changeToBundle = 6;

			// Switching page
			if(offScreenReady)
			{
				// Index 8 is one past the last bundle and never opens a page.
				if( changeToBundle != numOfLevelsPerBundle.Length ) {
					on = true;
				}
				// A lower bundle slides in from the left and a higher one from the right. An equal
				// index keeps the previous side.
				if(changeToBundle < currentBundle) {
					offScreenPosition = Vector3.left * 30f;
				} else if( changeToBundle > currentBundle )	{
					offScreenPosition = Vector3.right * 30f;
				}

				// Committing the index makes the comparisons above false on later frames, so the
				// entry side is chosen once per change.
				currentBundle 	= changeToBundle;
			}

			// Sets page back one if you haven't played a bundle
			else if(changeToBundle != currentBundle) {
				// A change requested while a page is open first closes it, sending it out on the
				// side opposite to where the new page will enter. Once closing finishes,
				// offScreenReady turns true and the branch above opens the new bundle.
				on = false;
				if(changeToBundle < currentBundle) {
					offScreenPosition = Vector3.right * 30f;
				}
				else if(changeToBundle > currentBundle) {
					offScreenPosition = Vector3.left * 30f;
				}
			}	

			// Manage LEFT button on UI after bundle change
			if ( ( changeToBundle > -1 && dotsDeployed ) || currentBundle == numOfLevelsPerBundle.Length ) {
				_theGame.uiManager.bundleLeftButton.gameObject.SetActive(true);
			}
			else {
				_theGame.uiManager.bundleLeftButton.gameObject.SetActive (false);
			}
			// Manage RIGHT button on UI after bundle change
			if(  changeToBundle < numOfLevelsPerBundle.Length && dotsDeployed )
				_theGame.uiManager.bundleRightButton.gameObject.SetActive(true);
			else {
				_theGame.uiManager.bundleRightButton.gameObject.SetActive (false);
			}
		}
		// Otherwise, set page on = false because you're not on the Main Page
		else {
			// Leaving the main menu closes the page and hides both arrow buttons.
			on = false;
			_theGame.uiManager.bundleLeftButton.gameObject.SetActive (false);
			_theGame.uiManager.bundleRightButton.gameObject.SetActive (false);
		}

		ManageBundlePage();
	}

	/// <summary>
	/// When on, the first frame builds the dots, then the page slides to the origin, and then the
	/// circle sweeps and the labels show. When off, everything is hidden, the page slides back out,
	/// and the dots are destroyed last.
	/// </summary>
	void ManageBundlePage() {
		
		// Filling bundle page
		if(on) {
			
			// Filling dots
			if(levelDots.Count == 0 && currentBundle > -1) {

				// Set starting azimuth angle for 'first' dot in bundle
				Vector2 dotSetPosition = Vector2.up * 12f;
				// Dots start straight up at radius 12, and each next one is turned by -360/n
				// degrees. For bundle 0 (n = 9) that is -40 degrees per dot, with level numbers 1
				// to 9.
				for( int i = 0; i < numOfLevelsPerBundle[currentBundle]; i++) {
					
					// Instantiate, parent, set level number
					Transform levelDot 		= (Transform)Instantiate(_theGame.prefabList.levelDotPrefab,transform.position,Quaternion.identity);
					levelDot.parent			= transform;
					dogLevelDot dld			= levelDot.GetComponent<dogLevelDot>();
					// Offsets the index by the bundle's first level, so dot 0 of bundle 1 is level
					// 10.
					dld.levelNum 			= i + firstAndLastLevelPerBundle[currentBundle, 0];
					dld.parentBundle		= this;
					dld.dotPosition 		= dotSetPosition;

					dotSetPosition			= dotSetPosition.Rotate ( -360f / numOfLevelsPerBundle[ currentBundle ] );

					dld.dotNumOutOfTotalDotsInBundle = new int[] {i, numOfLevelsPerBundle[ currentBundle ] };
					levelDots.Add(dld);
				}
			}

			else if(levelDots.Count == 0) {

				// Set starting azimuth angle for 'first' dot in bundle
				Vector2 dotSetPosition = Vector2.up * 12f;

				// Instantiate, parent, set level number
				Transform levelDot 		= (Transform)Instantiate(_theGame.prefabList.levelDotPrefab,transform.position,Quaternion.identity);
				levelDot.parent			= transform;
				dogLevelDot dld			= levelDot.GetComponent<dogLevelDot>();
				// With currentBundle at -1, a single tutorial dot is made, numbered 1.
				dld.levelNum 			= 1;
				dld.parentBundle		= this;
				dld.dotPosition 		= dotSetPosition;

				// Index 1 of 1 makes this dot's label wait until the sweep ratio reaches 1.
				dld.dotNumOutOfTotalDotsInBundle = new int[] {1, 1 };
				dld.tutorialDot			= true;
				levelDots.Add(dld);
			}
			
			// Moving dots on screen.
			// BUNDLE MOVING ON SCREEN
			else {
				// Cleared here so LateUpdate will not switch bundles until this page has fully
				// closed again.
				offScreenReady = false;
				if(_positionClock < 1f) {
					// The doubled rate makes the slide-in last about half a second. The open sound
					// plays once, past 0.8.
					_positionClock 		+= Time.deltaTime*2f;
					transform.position 	= Vector3.Lerp(offScreenPosition,Vector3.zero, _theGame.theCurves.slowDownToOneSlower.Evaluate(_positionClock));

					if(_positionClock > 0.6f) readyDotPositions 			= true;
					if(_positionClock > 0.8f && _playedDotsOpenSound == false) {
						_theGame.soundManager.PlayLevelDotsOpen();
						_playedDotsOpenSound = true;
					}
				}
				// Bundle's main purpose: Anitmate dot on-screen positions!
				// DOTS ANIMATE ON SCREEN
				else {

					// Level bundles that aren't tutorial
					if(currentBundle > -1) {
						// Exact equality holds only after the dot snaps to dotPosition at the end
						// of its own move.
						if( levelDots[0].transform.localPosition == levelDots[0].dotPosition ) { // this if() notifies the level-dot manager when the dots are in position
							
							dotsDeployed					= true;
							if(_circleClock < 1) {
								_circleClock 	+= Time.deltaTime;
							}
							if(_playedCircleFillSound == false && _circleClock > .05f) {
								_theGame.soundManager.PlayLevelDotCircleFill();
								_playedCircleFillSound = true;
							}
							lineRend.enabled 				= true;
							Color colorCircCopy				= Color.Lerp (_theGame.matList.greyDot_mat.color,_theGame.matList.white_mat.color,.7f);
							lineRend.SetColors(colorCircCopy, colorCircCopy);
							// The arc stops one step short of a full turn so it ends on the last
							// dot. With 9 dots, endTheta is 360 - 40 = 320.
							endTheta 	= 360 - ( 360f / numOfLevelsPerBundle[ currentBundle ] );
							currentTheta 			= Mathf.Lerp(0,endTheta ,_theGame.theCurves.slowDownToOne.Evaluate(_circleClock) );
							dogLineEffects.MakeCircle( lineRend, 180, -currentTheta, 5f, 12f);
						}

						_theGame.uiManager.levelBundleFlyingName.on = true;
						starIcon.on = true;
						// With requirements on and the star total below this bundle's threshold,
						// the remaining-star count and lock icon show instead of the score.
						if(_theGame.uiManager.totalStarScore < numOfStarsToUnlockBundle[currentBundle] && enableStarRequirements) {
							
							_theGame.uiManager.levelBundleFlyingRequiredStars.on = true;
							starIcon.on = true;
							float LXPos = 3.5f;
							
							// Resetting scale back to 1 after each iteration is really annoying
							// Therefore, I just hardcode the '99' extra stars two-digit case, for level bundles.
							if( numOfStarsToUnlockBundle[ currentBundle ] - _theGame.uiManager.totalStarScore > 99 ) {
								// A gap over 99 has three digits, so the star icon is moved a
								// further 1.5 to the left.
								LXPos = 5f;
							}
							// Places the star icon from the text width. With width 20 and LXPos
							// 3.5, x = 20*0.125 - 3.5 = -1.
							starIcon.icon.localPosition = Vector3.right * 
								(_theGame.uiManager.levelBundleFlyingRequiredStars.theText.rectTransform.rect.width * 0.5f * 0.25f - LXPos); // < the letters are so small, they need to be adjusted
																																			// by the 0.25f value to place them properly.

							lockIcon.on = true;
						}
						else {
							_theGame.uiManager.levelBundleFlyingScore.on = true;
							starIcon.on = true;
							starIcon.icon.localPosition = Vector3.left * 1.2f;
						}
					}
					// Signifies tutorial / menu page
					else {
						if( levelDots[0].transform.localPosition == levelDots[0].dotPosition ) {// this if() notifies the level-dot manager when the dots are in position
							dotsDeployed			= true;
							if(_circleClock < 1) {
								_circleClock 	+= Time.deltaTime;
							}
							if(_playedCircleFillSound == false && _circleClock > .1f) {
								_theGame.soundManager.PlayLevelDotCircleFill();
								_playedCircleFillSound = true;
							}
							lineRend.enabled 				= true;
							Color colorCircCopy	= Color.Lerp (_theGame.matList.greyDot_mat.color,_theGame.matList.white_mat.color,.7f);
							lineRend.SetColors(colorCircCopy, colorCircCopy);
							// The tutorial ring has one dot, so it sweeps the full 360 degrees.
							endTheta 						= 360;
							currentTheta 					= Mathf.Lerp(0,endTheta ,_theGame.theCurves.slowDownToOne.Evaluate(_circleClock) );
							dogLineEffects.MakeCircle( lineRend, 180, -currentTheta, 5f, 12f);
						}

						_theGame.uiManager.levelBundleFlyingName.on = true;
						_theGame.uiManager.levelBundleTutorialRedo.on = true;
					}

				}
			}
		}
		else { // Closing bundle page
			// Clearing readyDotPositions sends each dot back toward its start. Resetting the sound
			// flags lets both sounds play again on the next opening.
			readyDotPositions 	= false;
			dotsDeployed		= false;
			starIcon.on 		= false;
			lockIcon.on 		= false;
			_playedDotsOpenSound = false;
			_playedCircleFillSound = false;
			if(_theGame.soundManager.uiLevelDotCircleFillSound.isPlaying)
				_theGame.soundManager.uiLevelDotCircleFillSound.Stop();

			_theGame.uiManager.levelBundleFlyingName.on = false;
			_theGame.uiManager.levelBundleTutorialRedo.on = false;
			_theGame.uiManager.levelBundleFlyingScore.on = false;
			_theGame.uiManager.levelBundleFlyingRequiredStars.on = false;
			lineRend.enabled 	= false;
			_circleClock = 0;
			if(_positionClock > 0) {
				// Slides out at 2.5 per second, along a different curve from the slide-in.
				_positionClock -= Time.deltaTime*2.5f;
				transform.position = Vector3.Lerp(offScreenPosition, Vector3.zero , _theGame.theCurves.basicFadeInOut.Evaluate(_positionClock));
			}
			else if(levelDots.Count > 0) {
				// Dots are destroyed only after the page has slid out. Both lists are cleared so
				// the UI manager keeps no destroyed dots.
				for(int i = 0; i < levelDots.Count; i++) {
					Destroy(levelDots[i].gameObject);
				}
				levelDots.Clear();
				_theGame.uiManager.levelDots.Clear();
				offScreenReady 		= true;
				// Zeroed because each new dot adds its stars back into this total in its Start.
				currentBundleScore	= 0;
			}
		}
	}

	/// <summary>
	/// Scans every bundle and keeps the last one whose range holds levelNum, so level 17 gives 2. A
	/// level outside 1 to 80 also gives 0, the same as bundle 0.
	/// </summary>
	public int WhatBundleAmIIn(int levelNum) {
		int x = 0;
		for(int i = 0; i < numOfLevelsPerBundle.Length; i++) 
		{
			if(levelNum >= firstAndLastLevelPerBundle[i,0] && levelNum <=  firstAndLastLevelPerBundle[i,1]) 
			{
				x = i;
			}
		}
		return x;
	}

	// TranslationManager
	public void TranslateBundleNames(dogWhichLanguage translateTo) {
		// English uses fixed names and returns early. Other languages get each name from the
		// translation manager in the same nine-entry order, with the tutorial name last.
		if( translateTo == dogWhichLanguage.English ) {
			bundleNames = new string[] {"Alpha","Beta","Gamma","Delta","Epsilon","Zeta", "Eta", "Extra", "Tutorial"};
			return;
		}

		bundleNames = new string[] {
			_theGame.translationManager.ReturnTranslatedText(dogText.Alpha, 	translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Beta, 		translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Gamma, 	translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Delta, 	translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Epsilon, 	translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Zeta, 		translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Eta, 		translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Extra, 	translateTo),
			_theGame.translationManager.ReturnTranslatedText(dogText.Tutorial, 	translateTo),
		};
	}
}
