/*
 * Turns mouse and tap presses into 2D trigger hits. On the frame a press starts, unless
 * disableClock is running, this object jumps to the tap's world point. After a physics step it
 * returns to _restPos, so colliders where it landed get OnTriggerEnter2D. That handler picks an
 * action from the current page, the inMain flag and the touched collider's name, calling the UI,
 * level and sound managers, while OnTriggerExit2D toggles mute buttons.
 */
using System;
using System.Linq;
using UnityEngine;

public class dogFingerFollower : MonoBehaviour
{
	private dogGameScript _theGame;
	private dogLevelBundle _levelBundler;

	private Vector3 _restPos = new Vector3(100, 100, 0);
	private Vector3 _mousePos;

	private Transform _grabbedItem;

	public float disableClock;
	private bool _physicsSawTap;

	// Use this for initialization
	void Start ()
	{
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_levelBundler = GameObject.Find("Level Bundler").GetComponent<dogLevelBundle>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// disableClock blocks taps while above 0; a countdown that ends below 0 is set to 0 a
		// frame later, so taps resume one frame after it runs out.
		if (disableClock > 0)
		{
			disableClock -= Time.deltaTime;
		}
		else if (disableClock < 0)
		{
			disableClock = 0;
		}

		// Placed at the tap only in the frame the press starts; it goes back once a physics step
		// has seen it there, so each tap fires the trigger once.
		if (Input.GetMouseButtonDown(0) && disableClock == 0)
		{
			// Depth 1 puts the point one unit in front of the camera.
			_mousePos = _theGame.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
			transform.position = _mousePos;
			_physicsSawTap = false;
		}
		else if (_physicsSawTap)
		{
			if (transform.position != _restPos)
			{
				transform.position = _restPos;
			}
		}
	}

	// Runs just before each physics step, which then sees the finger where the last tap put it.
	void FixedUpdate ()
	{
		_physicsSawTap = true;
	}

	void OnTriggerEnter2D(Collider2D thing)
	{
		// Checked before the inMain branch, so this back button works on that page whatever inMain
		// is.
		if (_theGame.uiManager.currentPage == "Start Controls Page" && thing.name == "BackButton")
		{
			_theGame.uiManager.BackToMain();
			_theGame.soundManager.PlayButtonPress(true);
		}
		else if (_theGame.uiManager.inMain == true)
		{
			// Names are matched by substring in this order, so a name holding both "Bundle" and
			// "Level" takes the bundle branch; the Left, Right, Up and Down tests below are
			// separate, so a name with several of them runs each.
			if (thing.name == "BackButton")
			{
				_theGame.uiManager.AndroidBackButton();
			}
			else if (thing.name.Contains("Bundle") == true)
			{
				if (thing.name.Contains("Left") == true)
				{
					if (_theGame.uiManager.currentPage == "Main Page" || _theGame.uiManager.currentPage == "Credit Page")
					{
						_levelBundler.changeToBundle--;
						// Left stops at -1 and, from the Credit Page, also returns to the Main
						// Page.
						if (_levelBundler.changeToBundle < -1)
						{
							_levelBundler.changeToBundle = -1;
						}
						if (_theGame.uiManager.currentPage == "Credit Page")
						{
							_theGame.uiManager.currentPage = "Main Page";
						}
						_theGame.soundManager.PlayButtonPress(false);
					}
				}
				if (thing.name.Contains("Right") == true)
				{
					if (_theGame.uiManager.currentPage == "Main Page")
					{
						_levelBundler.changeToBundle++;
						if (_levelBundler.changeToBundle > _levelBundler.numOfLevelsPerBundle.Length)
						{
							_levelBundler.changeToBundle = _levelBundler.numOfLevelsPerBundle.Length;
						}
						// With 4 entries, changeToBundle stops at 4, and reaching 4 switches to
						// the Credit Page.
						if (_levelBundler.changeToBundle == _levelBundler.numOfLevelsPerBundle.Length)
						{
							_theGame.uiManager.currentPage = "Credit Page";
						}
						_theGame.soundManager.PlayButtonPress(true);
					}
				}
				if (thing.name.Contains("Up") == true)
				{
					_theGame.uiManager.statsPageDisplayingBundleNum--;
					_theGame.uiManager.UpdateStatsPage(_theGame.uiManager.statsPageDisplayingBundleNum);
					_theGame.soundManager.PlayButtonPress(true);
				}
				if (thing.name.Contains("Down") == true)
				{
					_theGame.uiManager.statsPageDisplayingBundleNum++;
					_theGame.uiManager.UpdateStatsPage(_theGame.uiManager.statsPageDisplayingBundleNum);
					_theGame.soundManager.PlayButtonPress(false);
				}
			}
			else if (thing.name.Contains("Level") == true)
			{
				// Colliders with "Level" in the name are read as level dots; a locked dot only
				// plays the locked sound, even if it is the tutorial dot.
				dogLevelDot tempLevelDot = thing.GetComponent<dogLevelDot>();
				if (tempLevelDot.locked == true)
				{
					_theGame.soundManager.PlayLevelDotLocked();
				}
				else if (tempLevelDot.tutorialDot == true)
				{
					_theGame.levelManager.StartTutorial();
					_theGame.soundManager.PlayButtonPress(false);
				}
				else
				{
					_theGame.levelManager.StartLevelX(tempLevelDot.levelNum);
					_theGame.soundManager.PlayButtonPress(true);
				}
			}
			else if (thing.name.Contains("Settings") == true)
			{
				_theGame.uiManager.currentPage = "Settings";
				_theGame.soundManager.PlayGearOpenClose(true);
			}
			else if (thing.name.Contains("StatsButton") == true)
			{
				_theGame.uiManager.currentPage = "Stats Page";
				_theGame.uiManager.statsPageDisplayingBundleNum = 0;
				_theGame.uiManager.UpdateStatsPage(0);
				_theGame.soundManager.PlayGearOpenClose(true);
			}
			else if (thing.name.Contains("DailyButton") == true)
			{
				_theGame.uiManager.currentPage = "Daily Page";
				_theGame.soundManager.PlayGearOpenClose(true);
			}
		}
		else
		{
			// Outside the main menu only names with lowercase "button" count, since Contains is
			// case-sensitive; "BackButton" would not match.
			if (thing.name.Contains("button") == true)
			{
				if (thing.name.Contains("Restart") == true)
				{
					if (_theGame.dailyLevelManager.inDailyLevel == true)
					{
						_theGame.levelManager.RestartDaily();
					}
					else
					{
						_theGame.levelManager.RestartLevel(false);
					}
					_theGame.soundManager.PlayButtonPress(false);
				}
				else if (thing.name.Contains("Pause") == true)
				{
					_theGame.PauseGame();
					_theGame.soundManager.PlayButtonPress(true);
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D thing)
	{
		// Mute buttons toggle on exit rather than entry, with no page check.
		if (thing.name.Contains("Mute") == true)
		{
			thing.GetComponent<dogMuteButtons>().ToggleSwitch();
		}
	}
}
