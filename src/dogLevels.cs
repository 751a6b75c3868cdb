/*
 * Builds and runs one play level. Start finds the shared game object and lays out either a
 * tutorial stage or a numbered level. It then derives the time limit, star thresholds, countdown
 * and saved-progress entries from whatever that layout set. Update holds the player at startPos
 * through an intro pause, plays the spawn animation and then flips levelStarted. LateUpdate
 * advances the timer and ends the level early once blue can no longer reach the point goal. Layout
 * code spawns dots through SpawnDot, which leaves each new dot in theDot so the caller can adjust
 * it on the next lines, and ScrapLevel tears everything down by destroying this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Lives on the per-level object: SpawnDot and every layout method parent what they create under
/// it, so destroying it removes the layout it built, apart from dots that ScrapLevel detaches
/// first.
/// </summary>
public class dogLevels:MonoBehaviour
{
    //Script References
    private dogGameScript _theGame;
    /// <summary>
    /// Read from the same object as _theGame in LoadObjects; it supplies the level prefab lists,
    /// the test levels and the two layer masks that RandomSpawning checks against.
    /// </summary>
    private dogLevelManager _levelManager;

    //General Use Variables
    private Vector3 okayPlace;
    /// <summary>
    /// The dot most recently created by SpawnDot. Layout code adjusts speed, points, locks or keys
    /// through it straight after each spawn, so any extra SpawnDot call placed in between changes
    /// which dot those lines touch.
    /// </summary>
    public dogDot theDot;
    /// <summary>
    /// Root of the instantiated level prefab, placed at the origin and parented under this object;
    /// on extra-credit and test levels its dogLevelPrefab component is also read for a time
    /// override.
    /// </summary>
    private Transform lev;
    /// <summary>
    /// Level id. In LevelStart, 1 to 65 map to built-in layouts, values above 65 index extraCredit
    /// (66 is entry 0), -1 loads the first test level and 999 is swapped for the day's level; in
    /// tutorials 1 to 5 select the stage.
    /// </summary>
    public int levelNum;
    /// <summary>
    /// Counter that LevelStart steps upward from 1, comparing it to levelNum once per layout.
    /// </summary>
    private int _levelNumIterator;
    /// <summary>
    /// Where Update pins the player during the intro pause and where PlayerSpawn shows it; tutorial
    /// setups overwrite the default of the origin.
    /// </summary>
    public Vector3 startPos = Vector3.zero;
    /// <summary>
    /// Positions of dots as SpawnDot created them, in spawn order. Entries are not updated as dots
    /// move, so CheckIfDotIsHere tests against starting places only.
    /// </summary>
    public List<Vector3> dotPlaces = new List<Vector3>();
    /// <summary>
    /// When above zero, Start copies it into the game's maxPoints; at zero or below, maxPoints
    /// keeps whatever value it already had.
    /// </summary>
    public float pointGoal;

    //Tutorial Variables
    public bool tutorial;
    /// <summary>
    /// Set only by the sticky intro layout, level 29, which is a regular level rather than a
    /// tutorial stage.
    /// </summary>
    public bool stickyTutorial;
    public bool[] itemsSpawned = new bool[1];

    //Timer Variables
    public float levelTime; //how long a level has lasted so far in seconds
    /// <summary>
    /// Filled by ManageTimer with at least three integer digits and one decimal, so 45.27 seconds
    /// left reads "045.3".
    /// </summary>
    public string levelTimeText = "000:00";
    /// <summary>
    /// A value still at 0 after the layout runs means the level has no limit of its own, and Start
    /// replaces it with the game's timeLimit.
    /// </summary>
    public float levelStartScore; //time limit of the level in seconds
    /// <summary>
    /// Three rising time thresholds. If the first entry is still 0 after the layout, Start fills
    /// all three with 25, 50 and 75 percent of levelStartScore.
    /// </summary>
    public float[] starScores = new float[3];
    /// <summary>
    /// Recomputed on each timed frame as levelStartScore minus levelTime, then pinned at 0 once it
    /// has run out; both out-of-time sound checks read it.
    /// </summary>
    public float countDown; //time remaining until level complete if no other circumstances end the level
    public int currentLevelScore;
    /// <summary>
    /// Built in Start as the best-score prefix followed by levelNum, so level 12 gets the prefix
    /// with 12 appended. Tutorials leave both keys unset.
    /// </summary>
    [HideInInspector] public string playerPrefsRef;
    [HideInInspector] public string starPrefsRef;
    /// <summary>
    /// Countdown mark for the next warning sound. Each firing lowers it by 3.1, so starting from 6
    /// the warning fires below 6 and again below 2.9.
    /// </summary>
    private float _playWarningSoundAt = 6f;

    //non-tutorial level starting set up
    public bool firstInABundle;

    //Useful variables
    public float currentlyAvailablePoints;
    /// <summary>
    /// Seconds since Start, beginning at -0.4. Because of that offset, the 0.75 gates in Update and
    /// in the tutorials open about 1.15 seconds after the level loads.
    /// </summary>
    public float waitClock;
    /// <summary>
    /// Progress value handed to PlayerSpawn. It only grows, by 1.8 per second, while the spawn
    /// window in Update is open.
    /// </summary>
    private float _playerSpawnClock;

    public int[] frozenClusterRedBluesMade = new int [3];

    //Unlisted Properties wich set specialized behavior
    //Level setup for all levels 
    public bool notEnoughBluePossible; //END the level if there is not enough blue in the field and the player has not won
    public bool lockAllBluePossible; //END the level if all blue is locked while in "noBlueSwitching"
    public bool noBlueSwitching; //dots in unlocked player cluster can not be exchanged with dots outside of the cluster
    private bool dontSpawnDotsOnDots; //uses the layer mask that also avoids existing dots when picking random spawn positions
    /// <summary>
    /// Keeps the player-appears sound to a single play even though the spawn branch runs every
    /// frame of its window.
    /// </summary>
    private bool _playerSpawnSoundPlayed;

    //Misc Level Base Behaviors
    //Level Start and Stop
    public bool levelStarted; //internal forcing if the level has started playing
    private int _waitOneFrame;

    //Tutorial Info
    public bool tutRedAbsorbed;
    private bool _tut2BlueSpawned;
    /// <summary>
    /// True for tutorial stages 4 and 5, which run with the player disabled. It keeps Update out of
    /// the player intro branch and routes it to the per-stage waiting code instead.
    /// </summary>
    private bool _tutNoPlayer;
    /// <summary>
    /// Lets a tutorial show and run the level timer; only tutorial stage 2 sets it.
    /// </summary>
    public bool timedTutorial;

    //Options
    public bool skipHelperText = false;
    /// <summary>
    /// When true, Update shows helperText once the player spawn window opens, unless skipHelperText
    /// is set or the text is already on.
    /// </summary>
    public bool helperTextEnabled;
    public string helperText;
    public bool showButtons;

    //Start is called on the first frame
    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        dogGamePhases.gamePhase = "Level Spawning";
        // Must run first, since every later line reaches the game through _theGame.
        LoadObjects();
        
        _theGame.uiManager.inMain = false;
        _theGame.ClearLists();
        // Records the dot prefab's x scale as the default radius before any layout code spawns or
        // rescales dots.
        _theGame.defaultDotRadius = _theGame.prefabList.dotPrefab.localScale.x; //store the dot size as the default on level load
        _theGame.gamePaused = false;
        
        waitClock = -.4f;

        // Layout step. It may set levelStartScore, starScores, timedTutorial or stickyTutorial,
        // and it may replace levelNum 999 with the real level, so all the timing, saving and debug
        // lines below depend on running after it.
        if (tutorial)
        {
            StartTutorialX(levelNum);
        }
        else
        {
            LevelStart();
        }

        _theGame.debugText.text = levelNum.ToString();
        
        // In a daily run each level's limit is added to the day's total. When the layout set no
        // limit, levelStartScore is still 0 here, so the game's default timeLimit is added
        // instead.
        if (_theGame.dailyLevelManager.inDailyLevel)
        {
            if (levelStartScore > 0)
            {
                _theGame.dailyLevelManager.totalTime += levelStartScore;
            }
            else
            {
                _theGame.dailyLevelManager.totalTime += _theGame.timeLimit;
            }
        }

        // The test level is built on top of LevelStart, which finds no layout for -1 and does
        // nothing else with it.
        if (levelNum == -1)
        {
            DotTesterLevel();
        }

        if (!tutorial)
        {
            playerPrefsRef = _theGame.uiManager.bestScorePrefsString + levelNum;
            starPrefsRef = _theGame.uiManager.starScorePrefsString + levelNum;
        }
        
        // The player starts at zero scale but visible; PlayerSpawn grows it during the spawn
        // window, and Update sets full scale the moment play begins.
        _theGame.player.transform.localScale = Vector3.zero;
        _theGame.PlayerVisibilityOnOff(true);
        _theGame.player.ResetThresholdCircle();

        //set score levels to chosen points
        if (pointGoal>0)
        {
            _theGame.maxPoints = pointGoal;
        }

        //set time thresholds
        if (levelStartScore == 0)
        {
            // Fallback applied after the daily tally above, which already used timeLimit in the
            // same case, so both see the same limit.
            levelStartScore = _theGame.timeLimit;
        }

        // A daily run subtracts whatever is already on levelTime, so time carried on that field
        // counts against the new limit; other levels start with the full limit.
        if (_theGame.dailyLevelManager.inDailyLevel)
        {
            countDown = levelStartScore - levelTime;
        }
        else
        {
            countDown = levelStartScore;
        }

        
        // Only layouts that leave starScores at zero get these defaults; for example, a 60-second
        // limit gives thresholds of 15, 30 and 45.
        if (starScores[0] == 0)
        {
            starScores[0] = levelStartScore * 0.25f;
            starScores[1] = levelStartScore * 0.5f;
            starScores[2] = levelStartScore * 0.75f;
        }
        
        if (_theGame.dailyLevelManager.inDailyLevel)
        {
            // Passing true makes ManageTimer refresh countDown and the formatted text even though
            // play has not started. Time itself only advances when inGame is set.
            ManageTimer(true);

            // Draws the countdown ring as a share of 360 degrees; for example, 45 seconds left of
            // 60 gives a 270-degree arc.
            var circAmnt = countDown / levelStartScore * 360;
            dogLineEffects.MakeCircle(GameObject.Find("CountDownCircle").GetComponent<LineRenderer>(),720, circAmnt, 50, 13.7f);
        }
        else
        {
            dogLineEffects.MakeCircle(GameObject.Find("CountDownCircle").GetComponent<LineRenderer>(),720, 360, 50, 13.7f);
        }
        
        // Only regular levels record the last level played and the left-off level.
        if (!_theGame.dailyLevelManager.inDailyLevel)
        {
            _levelManager.lastLevelPlayed = levelNum;
            PlayerPrefs.SetInt(_theGame.uiManager.playerLeftOffAtPrefsString,levelNum);
        }

        _theGame.uiManager.timerText.color = _theGame.uiManager.timerDefaultColor;
        _theGame.uiManager.timerText.text = countDown.ToString();
        // This only enables the timer, so tutorial stage 3, which hides it in its own setup, stays
        // hidden.
        if ((!tutorial || timedTutorial))
        {
            _theGame.uiManager.timerCanvas.enabled = true;
        }
        
        Debug.Log("Timer setting to "+countDown);


        // The highest level reached only ever moves up, and only regular levels move it.
        if (PlayerPrefs.GetInt(_theGame.uiManager.playerIsOnLevelPrefsString) < levelNum && !tutorial && !_theGame.dailyLevelManager.inDailyLevel)
        {
            PlayerPrefs.SetInt(_theGame.uiManager.playerIsOnLevelPrefsString, levelNum);
        }

        // Marks the level as the first of its bundle when it falls in a different bundle from the
        // number before it; level 1 is compared with level 0.
        if (_theGame.uiManager.levelBundler.WhatBundleAmIIn(levelNum) != _theGame.uiManager.levelBundler.WhatBundleAmIIn(levelNum-1))
        {
            firstInABundle = true;
        }

        if (!tutorial)
        {
            // Adds this level's limit to the running tally for every non-tutorial level, daily
            // ones included.
            _theGame.levelManager.totalTimeTally += levelStartScore;
        }
    }

    private void Update()
    {
        // Intro branch for levels with a player. It runs every frame until levelStarted flips,
        // keeping the player on startPos regardless of input.
        if (!levelStarted && !_tutNoPlayer)
        {
            _theGame.player.transform.position = startPos; //keep the player at the start position as long as the game is waiting to start
            waitClock += Time.deltaTime;
            if (waitClock>0.75f)
            {

                // The spawn window covers the last 0.7 seconds of the pause. For example, with
                // levelBeginPauseLength 2 it opens at waitClock 1.3, and _playerSpawnClock reaches
                // about 1.26 by the time play begins at 2.
                if (waitClock > _theGame.gamePhaseManager.levelBeginPauseLength-.7f)
                {
                    _playerSpawnClock += 1.8f*Time.deltaTime;
                    _theGame.PlayerSpawn(startPos, _playerSpawnClock);

                    if (!_playerSpawnSoundPlayed)
                    {
                        _theGame.soundManager.PlayPlayerAppears();
                        _playerSpawnSoundPlayed = true;
                    }

                    // Checking helperText.on keeps the text from being reassigned every frame of
                    // the window.
                    if (helperTextEnabled && !_theGame.uiManager.helperText.on && !skipHelperText)
                    {
                        _theGame.uiManager.helperText.enabled = true;
                        _theGame.uiManager.helperText.on = true;
                        _theGame.uiManager.helperText.theText.text = helperText;
                    }
                }

                // Ends the intro. The phase string switches to in-game, the player is enabled, and
                // its scale snaps to one wherever the spawn animation had reached.
                if (waitClock > _theGame.gamePhaseManager.levelBeginPauseLength)
                {
                    levelStarted = true;
                    if (tutorial)
                    {
                        dogGamePhases.gamePhase = "Tutorial In Game";
                    }
                    else
                    {
                        dogGamePhases.gamePhase = "Level In Game";
                    }
                    _theGame.PlayerEnableDisable(true, false);
                    _theGame.player.transform.localScale = Vector3.one;
                }

            }
        }
        else if (_tutNoPlayer && levelNum == 4)
        {
            // Tutorial stage 4 has no player, so it marks the level as started and in game every
            // frame, letting the game run while the showcase is on screen.
            waitClock += Time.deltaTime;
            levelStarted = true;
            _theGame.inGame = true;
            if (waitClock>0.75f)
            {
                // After the 0.75 gate, mouse button 0 or Escape fills points up to maxPoints and
                // hides both prompts.
                if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
                {
                    _theGame.points = _theGame.maxPoints;
                    _theGame.uiManager.tapToContinueText.on = false;
                    _theGame.uiManager.varietyText.on = false;
                }
            }
        }
        else if (_tutNoPlayer && levelNum == 5)
        {
            // Tutorial stage 5 only needs the clock for the page switch timed in
            // LateUpdateTutorial.
            waitClock += Time.deltaTime;
        }

        if (tutorial)
        {
            UpdateTutorial();
        }

    }

    private void LateUpdate()
    {
        // The timer ticks here for regular levels and timed tutorials, after all Update work for
        // the frame has run.
        if (!tutorial || timedTutorial)
        {
            ManageTimer(false);
        }
        

        if (tutorial)
        {
            LateUpdateTutorial();
        }
        // Runs every frame while in game. Once it triggers, it keeps setting forceLose and
        // rewriting the message each frame.
        if (notEnoughBluePossible && _theGame.inGame)
        {
            bool enoughBlue = false;

            // Without noBlueSwitching, any dot whose name contains Red or Blue counts as enough.
            // SpawnDot names dots Dot_Blue, Dot_Red or Dot_Grey, so the check fails on a field of
            // only grey dots or an empty field.
            if (!noBlueSwitching)
            {
                for (int i = 0; i < _theGame.allDots.Count; i++)
                {
                    if (_theGame.allDots[i].name.Contains("Red") || _theGame.allDots[i].name.Contains("Blue"))
                    {
                        enoughBlue = true;
                    }
                }
            }
            else
            {
                // With switching blocked, all blue dots' current points plus the score must reach
                // maxPoints. For example, a score of 300 with blue dots of 400 and 200 gives 900,
                // short of a 1000 goal.
                float blueCount = 0f;
                for (int i = 0; i < _theGame.allDots.Count; i++)
                {
                    if (_theGame.allDots[i].name.Contains("Blue"))
                    {
                        blueCount += _theGame.allDots[i].currentPoints;
                    }
                }
                if ((blueCount + _theGame.points) >= _theGame.maxPoints)
                {
                    enoughBlue = true;
                }
            }
            // A level already at or above maxPoints is never ended by this check.
            if (enoughBlue == false && _theGame.points < _theGame.maxPoints)
            {
                _theGame.forceLose = true;
                _theGame.uiManager.moreLoseText.enabled = true;
                switch (_theGame.translationManager.language)
                {
                    // The English message is a literal; every other language comes from the
                    // translation table.
                    case dogWhichLanguage.English:
                        _theGame.uiManager.moreLoseText.GetComponent<Text>().text ="you need more blue";
                        break;
                    default:
                        _theGame.uiManager.moreLoseText.GetComponent<Text>().text = _theGame.translationManager.ReturnTranslatedText(dogText.NotEnoughBlue, _theGame.translationManager.language);
                        break;
                }
                //if there isn't enough blue, level ends
            }
        }
        
        //END if all the blue is locked
        if (lockAllBluePossible && _theGame.inGame && noBlueSwitching)
        {
            // Needs both flags and active play. Two separate lose tests follow: one for no
            // unlocked blue left, and one for unlocked blue falling short of the goal.
            bool unlockedBlue = false;

            // This scan reads allDots by name, while the sum below reads the game's blueDots list.
            for (int i = 0; i < _theGame.allDots.Count; i++)
            {
                if (_theGame.allDots[i].name.Contains("Blue") && !_theGame.allDots[i].locked)
                {
                    unlockedBlue = true;
                }
            }

            // Reset each frame, so the total reflects only blue that is unlocked right now.
            currentlyAvailablePoints = 0.0f;
            for (int j = 0; j < _theGame.blueDots.Count; j++)
            {
                if (!_theGame.blueDots[j].locked)
                {
                    currentlyAvailablePoints += _theGame.blueDots[j].currentPoints;
                }
            }

            if (unlockedBlue == false && _theGame.points < _theGame.maxPoints)
            {
                _theGame.forceLose = true;
                _theGame.uiManager.moreLoseText.enabled = true;
                switch (_theGame.translationManager.language)
                {
                    case dogWhichLanguage.English:
                        _theGame.uiManager.moreLoseText.GetComponent<Text>().text ="all blue is locked";
                        break;
                    default:
                        _theGame.uiManager.moreLoseText.GetComponent<Text>().text = _theGame.translationManager.ReturnTranslatedText(dogText.AllBlueLocked, _theGame.translationManager.language);
                        break;
                }
                
                //if there are no unlocked blues and the player cannot win, end
            }
            
            // This test has no score guard of its own. For example, a score of 600 with 300
            // unlocked blue points against a 1000 goal ends the level.
            if (currentlyAvailablePoints+_theGame.points < _theGame.maxPoints)
            {
                _theGame.forceLose = true;
                _theGame.uiManager.moreLoseText.enabled = true;
                switch (_theGame.translationManager.language)
                {
                    case dogWhichLanguage.English:
                        _theGame.uiManager.moreLoseText.GetComponent<Text>().text ="not enough blue";
                        break;
                    default:
                        _theGame.uiManager.moreLoseText.GetComponent<Text>().text = _theGame.translationManager.ReturnTranslatedText(dogText.NotEnoughBlue, _theGame.translationManager.language);
                        break;
                }
                //if the unlocked blue can no longer reach the point goal, end
            }
        }
    }

    void LoadObjects()
    {
        // Looks the game object up by its name. If no object has that name, Find returns null and
        // the GetComponent call throws, so the scene must contain it.
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _levelManager = _theGame.GetComponent<dogLevelManager>();
    }

    /// <summary>
    /// Ends the level. Each dot is drained to zero points, given an itemSpawnChance of -1 and set
    /// dying, four times faster on restart. Dots are detached because Unity destroys children with
    /// their parent, and detaching keeps them alive after this object goes. Particles are destroyed
    /// outright and the list cleared, and destroying this object then triggers OnDestroy.
    /// </summary>
    public void ScrapLevel(bool restart)
    {
        foreach(var n in _theGame.allDots)
        {
            n.currentPoints = 0;
            n.itemSpawnChance = -1;
            n.dying = true;
            if(restart)
                n.dyingSpd = n.dyingSpd * 4;
            n.transform.parent = null;
        }
        for (int i = 0; i < _theGame.particleList.Count; i++)
        {
            Destroy(_theGame.particleList[i].gameObject);
        }
        _theGame.particleList.Clear();

        Destroy(gameObject);
    }

    public void KillAllDots()
    {
        // The first dot stands in for the whole list: if it is already dying, the loop is skipped.
        // The player's KillStuckDots runs either way, and an empty list only skips the loop.
        if (_theGame.allDots.Count > 0 && !_theGame.allDots[0].dying)
        {
            foreach(var n in _theGame.allDots)
            {
                n.dying = true;
            }
        }
        _theGame.player.KillStuckDots();
    }

    /// <summary>
    /// Advances and formats the countdown. The argument only forces the refresh outside play; it
    /// does not add time.
    /// </summary>
    void ManageTimer(bool dailyLevelTimerReset)
    {
        if (_theGame.inGame || dailyLevelTimerReset)
        {
            if (_theGame.inGame)
            {
                // The level time and the daily running time both advance by the game's own time
                // delta, and only while in game.
                levelTime += _theGame.myTimeDelta;
                _theGame.dailyLevelManager.currentTime += _theGame.myTimeDelta;
            }

            // Cheat key: moves the clock to ten seconds before the limit.
            if (Input.GetKeyDown(KeyCode.Y) && _theGame.enableCheats)
            {
                levelTime = levelStartScore - 10;
            }
            // Tests the previous countDown. Once it has reached zero or below, it is pinned at 0
            // and no longer recomputed, so the frame that crosses zero can hold a small negative
            // value until the next call.
            if (countDown > 0)
            {
                countDown = levelStartScore - levelTime;
            }
            else
            {
                countDown = 0;
            }
            // The first warning fires below _playWarningSoundAt, and each firing moves that mark
            // 3.1 seconds lower.
            if (countDown < _playWarningSoundAt && 
                !_theGame.soundManager.outOfTimeWarningSound.isPlaying)
            {
                _theGame.soundManager.PlayOutOfTime(true);
                _playWarningSoundAt -= 3.1f;
            }

            // Near the end the warning repeats: while countDown is under 1.3 times the clip length
            // and above half a second, the clip restarts whenever it has finished.
            if (countDown < _theGame.soundManager.outOfTimeWarningSound.clip.length*1.3f &&
                countDown > .5f &&
                !_theGame.soundManager.outOfTimeWarningSound.isPlaying)
            {
                _theGame.soundManager.PlayOutOfTime(true);
            }

        }

        // Runs on every call, so the text stays current even on frames when the timer did not
        // advance.
        levelTimeText = string.Format("{0:#000.0}", countDown);
    }

    void StartTutorialX(int partX)
    {
        // Clears tutorial texts and opens the page named from levelNum, for example "Tutorial3
        // Page". Only stages 1 to 5 have a setup; any other number just switches the page.
        _theGame.uiManager.ResetTutorialText();
        _theGame.uiManager.GoToPage("Tutorial"+levelNum+" Page");
        if (partX==1)
        {
            StartTutorial1();
        }
        if (partX == 2)
        {
            StartTutorial2();
        }
        if (partX == 3)
        {
            StartTutorial3();
        }
        if (partX == 4)
        {
            StartTutorial4();
        }
        if (partX == 5)
        {
            StartTutorial5();
        }
    }

    void StartTutorial1()
    {
        //basic tilt movement
        startPos = Vector3.right * _theGame.screenHalfX*.66f;
        // Stage 1: the player on the right at two thirds of the half-width, and a stationary
        // 1000-point blue dot at the mirrored spot on the left.
        SpawnDot("Blue basic", Vector3.left*_theGame.screenHalfX*.66f, 1000);
        theDot.startSpd = 0;

        // The hint text depends on the control scheme. Translated strings are cut at fixed
        // lengths, and for Japanese a second slice goes to tiltMoveText2; each translated string
        // must be at least as long as its cut, or Substring throws.
        if (_theGame.inputManager.touchControls)
        {
            switch (_theGame.translationManager.language)
            {
                case dogWhichLanguage.Chinese:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.Chinese).Substring(0,4);
                    break;
                case dogWhichLanguage.Japanese:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.Japanese).Substring(0,7);
                    _theGame.uiManager.tiltMoveText2.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.Japanese).Substring(8,3);
                    break;
                case dogWhichLanguage.Korean:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.Korean).Substring(0,10);
                    break;
                case dogWhichLanguage.Spanish:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.Spanish).Substring(0,16);
                    break;
                case dogWhichLanguage.French:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.French).Substring(0,26);
                    break;
                case dogWhichLanguage.Russian:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.DragYourFinger, dogWhichLanguage.Russian).Substring(0,15);
                    break;
                // The default case covers English and any language without its own case, using a
                // literal.
                default:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text = "Drag your finger";
                    break;
            }
        }
        else
        {
            switch (_theGame.translationManager.language)
            {
                case dogWhichLanguage.Chinese:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.Chinese).Substring(0,4);
                    break;
                case dogWhichLanguage.Japanese:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.Japanese).Substring(0,9);
                    _theGame.uiManager.tiltMoveText2.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.Japanese).Substring(9,9);
                    break;
                case dogWhichLanguage.Korean:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.Korean).Substring(0,7);
                    break;
                case dogWhichLanguage.Spanish:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.Spanish).Substring(0,17);
                    break;
                case dogWhichLanguage.French:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.French).Substring(0,23);
                    break;
                case dogWhichLanguage.Russian:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text =
                        _theGame.translationManager.ReturnTranslatedText(dogText.TiltTheDevice, dogWhichLanguage.Russian).Substring(0,22);
                    break;
                default:
                    _theGame.uiManager.tiltMoveText1.GetComponent<Text>().text = "Tilt the device";
                    break;
            }
        }

    }

    void StartTutorial2()
    {
        // Stage 2 runs the timer with a 50-second limit. Start keeps this limit, because it only
        // falls back to timeLimit when the value is 0.
        timedTutorial = true;
        levelStartScore = 50;
        //basic dot absorption
        startPos = -Vector3.right * _theGame.screenHalfX*.66f;
        // Mirror of stage 1: -Vector3.right points left and -Vector3.left points right, so the
        // player starts left and the blue dot sits right.
        SpawnDot("Blue basic", -Vector3.left*_theGame.screenHalfX*.66f, 1000);
        theDot.startSpd = 0;
        // Four stationary reds on the vertical centre line at y 12, 4, -4 and -12, worth 200, 400,
        // 400 and 200 points.
        SpawnDot("Red basic", Vector3.up*12, 200);
        theDot.startSpd = 0;
        SpawnDot("Red basic", Vector3.up*4, 400);
        theDot.startSpd = 0;
        SpawnDot("Red basic", -Vector3.up*4, 400);
        theDot.startSpd = 0;
        SpawnDot("Red basic", -Vector3.up*12, 200);
        theDot.startSpd = 0;
    }

    void StartTutorial3()
    {
        //newcomer threshold
        _theGame.uiManager.timerCanvas.enabled = false;
        startPos = Vector3.right * _theGame.screenHalfX*.66f;
        // Stage 3: one stationary 5000-point blue dot, with the player's threshold raised to the
        // upper entry of playerThresholdMinMax.
        SpawnDot("Blue basic", Vector3.left*_theGame.screenHalfX*.66f, 5000);
        theDot.startSpd = 0;
        _theGame.playerThreshold = _theGame.playerThresholdMinMax[1];
    }

    void StartTutorial4()
    {
        //supportive dot types
        _theGame.PlayerEnableDisable(false, true);
        _theGame.player.transform.position = Vector3.right * 100;
        _tutNoPlayer = true;
        
        //dots
        var yPos = -5f;
        var xPos = -.5f;
        //blue
        SpawnDot("Blue basic grower", 
            new Vector3(_theGame.screenHalfX*-1 + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        // Kinematic, so physics forces do not move this dot while it is shown.
        theDot.GetComponent<Rigidbody2D>().isKinematic = true;
        //grey
        SpawnDot("Grey glass", 
            new Vector3(_theGame.screenHalfX*-.8f + xPos, yPos, 0), 200);
        theDot.startSpd = 0;
        // Adds 1500 on top of the 200 that SpawnDot already added from pointMod.
        theDot.currentPoints += 1500;
        theDot.muteGlassBreak = true;
        SpawnDot("Red basic seeker", 
            new Vector3(_theGame.screenHalfX*-.6f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        SpawnDot("Grey basic grower", 
            new Vector3(_theGame.screenHalfX*-.4f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        SpawnDot("Blue sticky slider", 
            new Vector3(_theGame.screenHalfX*-.2f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        SpawnDot("Red basic locked", 
            new Vector3(_theGame.screenHalfX*0 + xPos, yPos, 0), 200);
        theDot.startSpd = 0;
        // SpawnDot reads neither "locked" nor "key" from the kind string, so lock number 1 is set
        // here. It pairs with key number 1 on the seekerLocker dot next in the row.
        theDot.lockNumber = 1;
        theDot.locked = true;
        SpawnDot("Blue basic seekerLocker key", 
            new Vector3(_theGame.screenHalfX*.2f + xPos, yPos, 0), 200);
        theDot.startSpd = 0;
        theDot.keyNumber = 1;
        theDot.key = true;
        SpawnDot("Grey basic shrinker", 
            new Vector3(_theGame.screenHalfX*.4f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        SpawnDot("Red sticky seeker frozen", 
            new Vector3(_theGame.screenHalfX*.6f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        theDot.muteGlassBreak = true;
        SpawnDot("Blue repulser", 
            new Vector3(_theGame.screenHalfX*.8f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        SpawnDot("Grey sticky", 
            new Vector3(_theGame.screenHalfX*1f + xPos, yPos, 0), 700);
        theDot.startSpd = 0;
        theDot.GetComponent<Rigidbody2D>().isKinematic = true;

        // Shows the tap prompt that Update's stage 4 branch waits on before filling the points.
        _theGame.uiManager.tapToContinueText.on = true;
    }

    void StartTutorial5()
    {
        //Tutorial completed
        _tutNoPlayer = true;
        _theGame.PlayerEnableDisable(false, true);
    }
    
    void UpdateTutorial()
    {
        // Sets the game's threshold scaling flag on every tutorial frame.
        _theGame.thresholdScalingAcive = true;
    }

    void LateUpdateTutorial()
    {
        // Each hint pairs on with used, so it appears once. The hide lines clear only on, so a
        // hidden hint does not come back.
        if (levelNum == 1)
        {
            if (waitClock > 1 && !_theGame.uiManager.tiltMoveText1.used)
            {
                _theGame.uiManager.tiltMoveText1.on = true;
                _theGame.uiManager.tiltMoveText1.used = true;
                _theGame.uiManager.tiltMoveText2.on = true;
                _theGame.uiManager.tiltMoveText2.used = true;
            }
            if (levelStarted)
            {
                // The player starts at +0.66 of the half-width, so the surround hint shows as soon
                // as play starts. It hides whenever the player is at or left of -0.2, near the
                // blue dot.
                if (_theGame.player.transform.position.x>-_theGame.screenHalfX*.2f)
                {
                    if (!_theGame.uiManager.surroundText1.used)
                    {
                        _theGame.uiManager.surroundText1.on = true;
                        _theGame.uiManager.surroundText1.used = true;
                        _theGame.uiManager.surroundText2.on = true;
                        _theGame.uiManager.surroundText2.used = true;
                    }
                }
                else
                {
                    _theGame.uiManager.surroundText1.on = false;
                    _theGame.uiManager.surroundText2.on = false;
                }

                // Shown once, the first time the player moves left of +0.2 of the half-width.
                if (_theGame.player.transform.position.x<_theGame.screenHalfX*.2f && !_theGame.uiManager.dontTouchText.used)
                {
                    _theGame.uiManager.dontTouchText.on = true;
                    _theGame.uiManager.dontTouchText.used = true;
                }
            }
        }
        if (levelNum == 2)
        {
            // Shown from waitClock 1.3 and hidden from the first frame with any points scored.
            if (!_theGame.uiManager.absorbText1.used && waitClock>1.3f)
            {
                _theGame.uiManager.absorbText1.on = true;
                _theGame.uiManager.absorbText1.used = true;
                _theGame.uiManager.absorbText2.on = true;
                _theGame.uiManager.absorbText2.used = true;
            }

            if (_theGame.points>0)
            {
                _theGame.uiManager.absorbText1.on = false;
                _theGame.uiManager.absorbText2.on = false;
            }
            
            // When the game reports the next tutorial ready, the keep hint and the tap prompt
            // appear together, once.
            if (_theGame.readyNextTutorial && !_theGame.uiManager.keepText1.used)
            {
                _theGame.uiManager.keepText1.on = true;
                _theGame.uiManager.keepText1.used = true;
                _theGame.uiManager.keepText2.on = true;
                _theGame.uiManager.keepText2.used = true;

                _theGame.uiManager.tapToContinueText.on = true;
            }
        }
        if (levelNum == 3)
        {
            // Hides the closer hint once the player is left of +0.2 of the half-width. The show
            // block below sets it on the very first frame, so it appears immediately.
            if (_theGame.player.transform.position.x<_theGame.screenHalfX*.2f)
            {
                _theGame.uiManager.closerText1.on = false;
                _theGame.uiManager.closerText2.on = false;
            }

            if (!_theGame.uiManager.closerText1.used)
            {
                _theGame.uiManager.closerText1.on = true;
                _theGame.uiManager.closerText1.used = true;
                _theGame.uiManager.closerText2.on = true;
                _theGame.uiManager.closerText2.used = true;
            }
        }
        if (levelNum == 4)
        {
            // waitClock starts at -0.4, so this gate is already open on the first frame.
            if (waitClock > -1 && !_theGame.uiManager.varietyText.used)
            {
                _theGame.uiManager.varietyText.on = true;
                _theGame.uiManager.varietyText.used = true;
            }
            if (waitClock > 1 && !_theGame.uiManager.tapToContinueText.used)
            {
                _theGame.uiManager.tapToContinueText.on = true;
                _theGame.uiManager.tapToContinueText.used = true;
            }

            // Held every frame of stage 4; OnDestroy clears it again when the level object goes
            // away.
            _theGame.uiManager.disableBackButton = true;
        }
        if (levelNum == 5&& waitClock>0.75f&&waitClock<1.5f)
        {
            // Forces the stage 5 page during waitClock 0.75 to 1.5 only.
            _theGame.uiManager.currentPage = "Tutorial5 Page";
        }
    }
    
    // Below this is all of the levels lay-out code. --------------------------------------------------------
    #region
    void LevelStart()
{
    // A daily id of 999 is replaced by the day's entry. dailyLevelNum counts from 1, so daily
    // level 1 reads todaysLevels[0].
    if (levelNum == 999)
    {
        levelNum = _theGame.dailyLevelManager.todaysLevels[_theGame.dailyLevelManager.dailyLevelNum - 1];
    }
    // Each layout is matched in call order by bumping the counter before comparing, so inserting a
    // layout renumbers every level after it. There are 65 built-in layouts.
    _levelNumIterator = 1;
    if (levelNum == _levelNumIterator)
    {
        LevelBasicBlue();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelBigReds();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelBasicRedBlueCloud();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelSafeZoneIntro();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelGrowerIntro();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRBCloudGreyGrowers();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroShrinker();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelShrinkerHalls();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRBScalerCloud();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroLocks();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelLockedRooms2();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelMobileWallBox();  
    }
    _levelNumIterator++;
    if(levelNum == _levelNumIterator)
    {
        LevelIntroColorSwitcher();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelOppositeColorShifters();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelOutsideTheBoxes();  
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRedBlueShifterBox();   
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelPathIntro();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelPathRedAtSides();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelBlueUnlocksRed();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelCircleIntro();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelDenseCircleNetwork();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelConcentricCircles();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRedCenterCircles();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        Level3LinesWithEpicycles();
    }

    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroSliders();
    }
    _levelNumIterator++;

    if (levelNum == _levelNumIterator)
    {
        LevelIntroSliders2();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelBasicFreeSlider();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelSliderThreadNeedle();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelStickyIntro();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelGreyStickyCloud();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelBigRoomOfRed();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelStickyTree();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelStickyTreeSliders();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelStickyBlueShrinkers();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroGlass();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelDenseRedGlassCloud();               
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelReachingWithStickies();       
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelStickyShell();
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelGlassGrowersAndShrinkers();     
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroFrozen();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelFrozenClusters();              
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelFrozenCloud();              
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroSeekerLockers();   
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelSeekerLockerGrid();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelSoloBlueSeekerLockers();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroRepulsers();                  
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRepulserSnowflake();  
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRepulsersThruReds();     
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRepulsersOnPath();     
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRepulserRedEdges();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelSeeker4Groups();   
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelIntroSeekers();   
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelGlassRedSeekers();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRedSeekersInBoxField();                
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRepulsersAndGlassSeekers();             
    }

    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelStickiesAndSeekers();              
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRedGlassGrid();            
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelPacMan();            
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelLockedRedHalls();            
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelFrozenLattice();              
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelGlassTunnel();              
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelPathHallways();             
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelRedSlidersAndColorShifters();            
    }

    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelTiltMadness();    
    }
    _levelNumIterator++;
    if (levelNum == _levelNumIterator)
    {
        LevelSmallDenseCloud();         
    }

    // Numbers above 65 load from extraCredit, with level 66 at index 0, so that entry must exist.
    // A nonzero levelTime on the prefab's dogLevelPrefab becomes the time limit.
    if (levelNum > 65)
    {
        lev = Instantiate(_levelManager.levelPrefabList.extraCredit[levelNum - 66], Vector3.zero, Quaternion.identity);
        lev.parent = transform;
        
        var levelProps = lev.GetComponent<dogLevelPrefab>();
        if (levelProps.levelTime != 0)
        {
            levelStartScore = levelProps.levelTime;
        }
    }

    // Daily runs add this level's three thresholds to the day's ratings. This runs before Start
    // applies its default thresholds, so a layout that sets none adds whatever starScores holds at
    // this point.
    if (_theGame.dailyLevelManager.inDailyLevel)
    {
        Debug.Log(starScores[0].ToString() +"  "+starScores[1].ToString()+"  "+starScores[2].ToString());
        _theGame.dailyLevelManager.starRatings[0] += starScores[0];
        _theGame.dailyLevelManager.starRatings[1] += starScores[1];
        _theGame.dailyLevelManager.starRatings[2] += starScores[2];
    }

} //Logic method that organizes how levels will set up 

void LevelBasicBlue()
{
    // Prefab layouts follow this pattern: instantiate at the origin, parent under this object so
    // its destruction takes the prefab too, then set the time limit and the three star thresholds.
    lev = Instantiate(_levelManager.levelPrefabList.levelBasicBlue, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    starScores = new[] {25f, 40f, 50f};
    
}

void LevelBigReds()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelBigReds, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 20f, 40f};
}

void LevelBasicRedBlueCloud()
{
    // Level 3: six 500-point blues and five reds with no bonus, each at a random spot clear of the
    // player buffer and of the spawn mask.
    for(int i = 0; i < 6; i++) {
        SpawnDot("Blue basic", RandomSpawning(_theGame.playerSafetyStartBuffer), 500);
    }
    for (int i = 0; i < 5; i++)
    {
        SpawnDot("Red basic", RandomSpawning(_theGame.playerSafetyStartBuffer),0);
    }
    levelStartScore = 60;
    
    starScores = new[] {15f, 25f, 40f};
}

void LevelRedBlueColumns()
{
    SpawnDot("Blue basic", new Vector3(-_theGame.screenHalfX * 0.6f, _theGame.screenHalfY * 0.6f, 0), 800);
    theDot.definedStartDir = true;
    theDot.startVector = Vector3.up;
    theDot.transform.eulerAngles = Vector3.forward * 180;
    SpawnDot("Blue basic", new Vector3(_theGame.screenHalfX * 0.6f, -_theGame.screenHalfY * 0.6f, 0), 800);
    theDot.definedStartDir = true;
    theDot.startVector = Vector3.up;
    Vector3 redPos = Vector3.zero;
    for(int i = 0; i < 8; i++)
    {
        redPos = RandomSpawning(_theGame.playerSafetyStartBuffer);
        if(i < 4)
            while(redPos.x > -_theGame.playerSafetyStartBuffer)
                redPos = RandomSpawning(_theGame.playerSafetyStartBuffer); 
        else
            while(redPos.x < _theGame.playerSafetyStartBuffer)
                redPos = RandomSpawning(_theGame.playerSafetyStartBuffer);
        SpawnDot("Red basic", redPos, 0);
        theDot.startSpd *= Random.Range(0.3f, 0.75f);
        theDot.definedStartDir = true;
        theDot.startVector = Vector3.up;
    }
    redPos = Vector3.zero;
    for (int i = 0; i < 12; i++)
    {
        redPos = RandomSpawning(_theGame.playerSafetyStartBuffer);
        if (i < 6)
            while (redPos.x > -_theGame.playerSafetyStartBuffer)
                redPos = RandomSpawning(_theGame.playerSafetyStartBuffer);
        else
            while (redPos.x < _theGame.playerSafetyStartBuffer)
                redPos = RandomSpawning(_theGame.playerSafetyStartBuffer);
        SpawnDot("Grey basic", redPos, Random.Range(0f, 200f));
        theDot.definedStartDir = true;
        theDot.startVector = Vector3.up;
    }
    levelStartScore = 60;
}

void LevelSafeZoneIntro()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSafeZoneIntro, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 25f, 45f};
}

void LevelBlueBasicWithRedBorder()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelBlueBasicWithRedBorder, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 20;
    
    starScores = new[] {9f, 10f, 12f};
}

void LevelPathIntro()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelPathIntro, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 50;
    
    starScores = new[] {10f, 22f, 33f};
}

void LevelPathRedAtSides()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelPathRedAtSides, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 20f, 35f};
}

void LevelRedPathGates()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRedPathGates, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 75;
    
    starScores = new[] {15f, 25f, 38f};
}

void LevelColorShiftWithPaths()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelColorShiftWithPaths, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
}


void LevelGrowerIntro()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelGrowerIntro, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {12f, 20f, 25f};
}

void LevelRBCloudGreyGrowers()
{
    for (int i = 0; i < 8; i++)
    {
        // Level 6: eight blues and four grey growers with no bonus, plus three reds with 0 to 500
        // extra points. Each grower gets a circle child from SpawnDot.
        SpawnDot("Blue basic", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
    }
    for (int i = 0; i < 3; i++)
    {
        SpawnDot("Red basic", RandomSpawning(_theGame.playerSafetyStartBuffer), Random.Range(0f, 500f));
    }
    for (int i = 0; i < 4; i++)
    {
        SpawnDot("Grey basic grower", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
    }

    levelStartScore = 40;
    
    starScores = new[] {5f, 13f, 23f};
}

void LevelIntroShrinker()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelIntroShrinker, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 18f, 32f};
}

void LevelShrinkerHalls()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelShrinkerHalls, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 70;
    
    starScores = new[] {8f, 28f, 42f};
}

void LevelRBScalerCloud()
{
    // Level 9: thirteen blue growers with up to 900 extra points and four red shrinkers with up to
    // 300.
    for (int i = 0; i < 13; i++)
    {
        SpawnDot("Blue basic grower", RandomSpawning(_theGame.playerSafetyStartBuffer), Random.Range(0f, 900f));
    }
    for (int i = 0; i < 4; i++)
    {
        SpawnDot("Red basic shrinker", RandomSpawning(_theGame.playerSafetyStartBuffer), Random.Range(0f, 300f));
    }
     levelStartScore = 50;
    
     starScores = new[] {8f, 18f, 28f};
}

void LevelPacMan()
{
    // Level 58 sets no time limit, so Start falls back to the game's timeLimit.
    lev = Instantiate(_levelManager.levelPrefabList.levelPacMan, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	starScores = new[] {20f, 40f, 55f};
}

void LevelCircleIntro()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelCircleIntro, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 40;
    
    starScores = new[] {12f, 19f, 25f};
}

void LevelConcentricCircles()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelConcentricCircles, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {8f, 14f, 23f};
}

void LevelRedCenterCircles()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRedCenterCircles, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 75;
    
    starScores = new[] {12f, 23f, 42f};
}

void Level3LinesWithEpicycles()
{
    lev = Instantiate(_levelManager.levelPrefabList.level3LinesWithEpicycles, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {12f, 22f, 33f};
}

void LevelPathSafteyTeacher()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelPathSafteyTeacher, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {8f, 15f, 25f};
}

void LevelDenseCircleNetwork()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelDenseCircleNetwork, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {15f, 23f, 35f};
}

void LevelCirclesWithSafeZones()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelCirclesWithSafeZones, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {10f, 30f, 65f};
}

void LevelPathHallways()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelPathHallways, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 100;
    
    starScores = new[] {10f, 30f, 65f};
}



void LevelIntroGlass()
{
    // Level 35: six 1000-point blue glass dots against a short 20-second limit.
    for (int i = 0; i < 6; i++)
    {
        SpawnDot("Blue glass", RandomSpawning(_theGame.playerSafetyStartBuffer), 1000);
    }
	levelStartScore = 20;

    starScores = new[] {4f, 8f, 12f};
}

void LevelDenseRedGlassCloud()
{
    // No time limit is set here either, so level 36 uses timeLimit.
    lev = Instantiate(_levelManager.levelPrefabList.levelDenseRedGlassCloud, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    starScores = new[] {20f, 50f, 70f};
}
void LevelDenseRedGlassCloud2()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelDenseRedGlassCloud2, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    starScores = new[] {15f, 30f, 65f}; 
}

void LevelGlassGrowersAndShrinkers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelGlassGrowersAndShrinkers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 120;
    
    starScores = new[] {20f, 40f, 65f};
}


void LevelGlassTunnel()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelGlassTunnel, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {20f, 40f, 70f};
}

void LevelReachingWithStickies()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelReachingWithStickies, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {20f, 60f, 75f};
}

void LevelWallsWithGaps()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelWallsWithGaps, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {8f, 20f, 60f};
}

void LevelStickyIntro()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickyIntro, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    // The only regular layout that sets stickyTutorial.
    stickyTutorial = true;
    levelStartScore = 50;
    starScores = new[] {15f, 28f, 35f}; 
}

void LevelGreyStickyCloud()
{
    for (int i = 0; i < 8; i++)
    {
        // Level 30: blues with 0 to 1500 extra points and start speed scaled by 1 to 2.3. The grey
        // stickies below are scaled 0.8 to 2 on top of SpawnDot's 0.8, giving 0.64 to 1.6.
        SpawnDot("Blue basic", RandomSpawning(_theGame.playerSafetyStartBuffer), Random.Range(0f, 1500f));
        theDot.startSpd *= Random.Range(1f, 2.3f);
    }
    for (int i = 0; i < 30; i++)
    {
        SpawnDot("Grey sticky", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
        theDot.transform.localScale *= Random.Range(0.8f, 2f);
        theDot.startSpd = 0;
    }

    var stickyGrowerPos = Vector3.zero;
    // Redraws until the absolute x is at least 10, keeping the sticky grower out of a 20-unit-wide
    // central band. Starting from zero guarantees at least one draw.
    while (Mathf.Abs(stickyGrowerPos.x) < 10)
    {
        stickyGrowerPos = RandomSpawning(_theGame.playerSafetyStartBuffer);
    }
    SpawnDot("Grey sticky grower", stickyGrowerPos, 0);
    theDot.startSpd = 0;
	levelStartScore = 60;
    
    starScores = new[] {14f, 30f, 45f};
}

void LevelStickyRedColumn()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickyRedColumn, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 60;
    
    starScores = new[] {12f, 18f, 35f};
}

void LevelStickyTree()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickyTree, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {20f, 30f, 40f};
}

void LevelStickyTreeSliders()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickyTreeSliders, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {20f, 30f, 40f};
}

void LevelStickyShell()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickyShell, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 20f, 30f};
}

void LevelStickyBlueShrinkers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickyBlueShrinkers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {12f, 20f, 40f};
}

void LevelIntroFrozen()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelIntroFrozen, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 20f, 35f};
}

void LevelFrozenClusters()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelFrozenClusters, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {15f, 30f, 45f};
}

void LevelFrozenLattice()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelFrozenLattice, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 120;
    
    starScores = new[] {15f, 25f, 60f};
}

void LevelFrozenCloud()
{
    for (int i = 0; i < 10; i++)
    {
        // Level 42 sets no limit. The kind "Red basic growers frozen" contains "grower", so those
        // reds are also growers with circle children.
        SpawnDot("Blue sticky frozen", RandomSpawning(_theGame.playerSafetyStartBuffer), Random.Range(400f, 1400f));
        theDot.startSpd *= 1.6f;
    }
    for (int i = 0; i < 10; i++)
    {
        SpawnDot("Red basic growers frozen", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
    }
    for (int i = 0; i < 20; i++)
    {
        SpawnDot("Red basic frozen", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
    }
    
    starScores = new[] {20f, 40f, 58f};
}

void LevelHorzGrowerHall()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelHorzGrowerHall, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
}

void LevelBigRoomOfRed()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelBigRoomOfRed, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 22f, 36f};
}

void LevelIntroLocks()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelIntroLocks, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 25f, 35f};
}

void LevelLockCascade()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelLockCascade, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {15f, 28f, 45f};
}

void LevelLockedCross()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelLockedCross, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 50;
}

void LevelLockedRedHalls()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelLockedRedHalls, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 130;
    
    starScores = new[] {30f, 60f, 90f};
}

void LevelBlueUnlocksRed()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelBlueUnlocksRed, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    int x = 1;
    
    // Level 19: seven blue key dots numbered 1 through 7, moving at 70 percent of their start
    // speed.
    for (int i = 0; i < 7; i++)
    {
        SpawnDot("Blue basic", RandomSpawning(_theGame.playerSafetyStartBuffer), 600);
        theDot.key = true;
        theDot.keyNumber = x;
        theDot.startSpd *= 0.7f;
        x++;
    }
	levelStartScore = 50;
    
    starScores = new[] {9f, 20f, 25f};
}

void LevelLockedRooms()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelLockedRooms, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 120;
    
    starScores = new[] {15f, 35f, 60f};
}

void LevelLockedRooms2()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelLockedRooms2, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 120;
    
    
    starScores = new[] {20f, 50f, 65f};
}

void LevelIntroSeekers()
{
    lev = Instantiate(_theGame.levelManager.levelPrefabList.levelIntroSeekers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 70;
    
    starScores = new[] {12f, 20f, 35f};
}

void LevelSeeker4Groups()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSeeker4Groups, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {15f, 22f, 33f};
}

void LevelRedSeekersInBoxField()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRedSeekersInBoxField, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {8f, 20f, 30f};
}

void LevelSeekersInBox()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSeekersInBox, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
}

void LevelRepulsersAndGlassSeekers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRepulsersAndGlassSeekers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 15f, 25f};
}

void LevelGlassRedSeekers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelGlassRedSeekers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {12f, 20f, 37f}; 
}

void LevelStickiesAndSeekers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelStickiesAndSeekers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 100;
    
    starScores = new[] {15f, 30f, 58f};
}

void LevelRedGlassGrid()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRedGlassGrid, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    // Level 57: a 9-by-5 grid of red glass, up to 45 dots, with slots skipped near the player or
    // overlapping mask 21. It adds four fast blue seekers and sets no limit, so timeLimit applies.
    SpawnDotGrid("Red glass", 500, 9, 5);
    for(int i = 0; i < 4; i++)
    {
        SpawnDot("Blue basic seeker", RandomSpawning(_theGame.playerSafetyStartBuffer), 1500);
        theDot.variableStartSpd = false;
        theDot.startSpd *= 1.4f;
    }
    
    starScores = new[] {20f, 40f, 85f};
}

void LevelIntroSeekerLockers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelIntroSeekerLockers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 60;
    
    starScores = new[] {15f, 20f, 35f};   
}

void LevelSeekerLockerGrid()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSeekerLockerGrid, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {20f, 30f, 45f};
}

void LevelRaceTheSeekerLockers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRaceTheSeekerLockers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {15f, 20f, 25f};
}

void LevelSoloBlueSeekerLockers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSoloBlueSeekerLockers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 15;
    
    starScores = new[] {8f, 10f, 11f};
}

void LevelSeekerLockerHelper()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSeekerLockerHelper, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {10f, 30f, 48f};
}

void LevelSeekerLockersInBox()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSeekerLockersInBox, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
}

void LevelSeekersVsLockers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSeekersVsLockers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {12f, 20f, 40f};
}

void LevelIntroRepulsers()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelIntroRepulsers, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {15f, 20f, 30f};
}

void LevelRepulserRedEdges()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRepulserRedEdges, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 40;
    
    
    starScores = new[] {10f, 20f, 30f};
}

void LevelRepulsersThruReds()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRepulsersThruReds, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 110;
    
    starScores = new[] {10f, 25f, 60f};
}

void LevelRepulserSnowflake()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRepulserSnowflake, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 70;
    
    starScores = new[] {15f, 30f, 48f};
}

void LevelRepulsersOnPath()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRepulsersOnPath, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {12f, 18f, 30f};
}

void LevelIntroColorSwitcher()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelIntroColorSwitcher, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60; 
    
    starScores = new[] {8f, 17f, 30f};
}

void LevelOppositeColorShifters()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelOppositeColorShifters, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {15f, 45f, 60f};
}

void LevelRedBlueShifterBox()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRedBlueBox, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 140; 
    
    starScores = new[] {15f, 30f, 60f};
}

void LevelMobileWallBox()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelMobileWallBox, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 50;
    
    starScores = new[] {7f, 13f, 20f};
}

void LevelSmallSoloRed()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSmallSoloRed, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	starScores = new[] {20f, 40f, 65f};
}

void LevelOutsideTheBoxes()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelOutsideTheBoxes, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {12f, 20f, 28f};
}

void LevelLockedBlockIntro()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelLockedBlockIntro, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 100;
    
    starScores = new[] {18f, 30f, 50f};
}



void LevelIntroSliders()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelIntroSliders, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 40;
    
    starScores = new[] {10f, 15f, 22f};
}

void LevelIntroSliders2()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelIntroSliders2, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 100;
    
    starScores = new[] {10f, 30f, 50f};
}

void LevelBasicFreeSlider()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelBasicFreeSlider, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 60;
    
    starScores = new[] {10f, 20f, 40f};
}

void LevelSliderThreadNeedle()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelSliderThreadNeedle, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 80;
    
    starScores = new[] {10f, 30f, 60f};
}

void LevelTiltMadness()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelTiltMadness, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    levelStartScore = 100;
    
    starScores = new[] {10f, 25f, 55f}; 
}

void LevelRedSlidersAndColorShifters()
{
    lev = Instantiate(_levelManager.levelPrefabList.levelRedSlidersAndColorShifters, Vector3.zero, Quaternion.identity);
    lev.parent = transform;
	levelStartScore = 130;
    
    starScores = new[] {10f, 40f, 75f};
}

void LevelSmallDenseCloud()
{
    // Level 65 shrinks all 80 dots to 0.4 scale and 0.4 speed. Blues lose up to 800 start points
    // and greys gain up to 500, against a 160-second limit.
    float miniScale = 0.40f;
    for (int i = 0; i < 45; i++)
    {
        SpawnDot("Blue basic", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
        theDot.startPoints -= Random.Range(0f, 800f);
        theDot.transform.localScale = Vector3.one * miniScale;
        theDot.startSpd *= miniScale;
    }
    for (int i = 0; i < 20; i++)
    {
        SpawnDot("Red basic", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
        theDot.transform.localScale = Vector3.one * miniScale;
        theDot.startSpd *= miniScale;
    }
    for (int i = 0; i < 15; i++)
    {
        SpawnDot("Grey basic", RandomSpawning(_theGame.playerSafetyStartBuffer), 0);
        theDot.startPoints += Random.Range(0f, 500f);
        theDot.transform.localScale = Vector3.one * miniScale;
        theDot.startSpd *= miniScale;
    }
    levelStartScore = 160;
    
    starScores = new[] {15f, 30f, 60f};
}

void DotTesterLevel()
{
    // Level -1 loads the first test prefab, with the same levelTime override as extra-credit
    // levels.
    lev = Instantiate(_levelManager.testLevels[0], Vector3.zero, Quaternion.identity);
    lev.parent = transform;
    
    var levelProps = lev.GetComponent<dogLevelPrefab>();
    if (levelProps.levelTime != 0)
    {
        levelStartScore = levelProps.levelTime;
    }
}

#endregion

/// <summary>
/// Clones the dot prefab under this object and picks its color from the kind string. Behavior flags
/// come from substrings of kind. pointMod is added rather than assigned: 500 adds 500 to
/// currentPoints, and -800 lowers startPoints by 800. The new dot's position is recorded, and the
/// dot is stored in theDot and returned.
/// </summary>
public dogDot SpawnDot(string kind, Vector3 where, float pointMod) //pointMod sets either the start points (if negative number) or the currentPoints (if positive number) for a dot.
{
    //For main dot orb
    Transform newDot = Instantiate(_theGame.prefabList.dotPrefab, where, Quaternion.identity);
    newDot.parent = transform;
    theDot = newDot.GetComponent<dogDot>();

	
    // The name matters: LateUpdate finds blue and red dots by these names. Blue is checked first,
    // so a kind containing both words is blue, and anything with neither is grey.
    if (kind.Contains("Blue")){
        newDot.name = "Dot_Blue";
        theDot.transferRate = 3800;
    }
    else if (kind.Contains("Red")){
        newDot.name = "Dot_Red";
        theDot.transferRate = 3200;
    }
    else{
        newDot.name = "Dot_Grey";
        theDot.transferRate = 3000;
    }
	if (kind.Contains("basic")){
        theDot.basic = true;
    }

	// Matching is plain case-sensitive substring search. "seekerLocker" also sets seeker, and
	// "growers" sets grower; other words in a kind string are ignored here.
	if (kind.Contains("sticky")){
        theDot.sticky = true;
        theDot.transform.localScale = Vector3.one * 0.8f;
    }
	if (kind.Contains("grower")){
        theDot.grower = true;
    }
	if (kind.Contains("shrinker")){
        theDot.shrinker = true;
    }
	if (kind.Contains("bumper")){
        theDot.bumper = true;
    }
	if (kind.Contains("frozen")){
        theDot.frozen = true;
    }
	if (kind.Contains("glass")){
        theDot.glass = true;
    }
	if (kind.Contains("seeker")){
        theDot.seeker = true;
    }
	if (kind.Contains("seekerLocker")){
        theDot.seekerLocker = true;
    }
	if (kind.Contains("repulser")){
        theDot.repulser = true;
    }
	if (kind.Contains("slider")){
        theDot.slider = true;
    }

    //layer specifc operations
    if (theDot.grower || theDot.shrinker)
    {
        // Growers and shrinkers get a circle child placed 0.6 units further along +z than the dot.
        Transform newCircle = Instantiate(_theGame.prefabList.dotCirclePrefab,
            newDot.transform.position + Vector3.forward * 0.6f, Quaternion.identity);
        newCircle.parent = newDot;
    }
    if (theDot.bumper)
    {
        // Bumpers move to layer 12 instead of the prefab's layer.
        theDot.gameObject.layer = 12;
    }

    // Zero falls into the currentPoints branch and leaves the points unchanged.
    if (pointMod >= 0)
    {
        theDot.currentPoints += pointMod;
    }
    else
    {
        theDot.startPoints += pointMod;
    }
    
    if (theDot.bumper || theDot.grower || theDot.shrinker)
    {
        // Sticky dots already got 0.8 above, so after SpawnDot the scale is 0.8 for sticky,
        // bumper, grower and shrinker dots and the prefab's scale otherwise.
        theDot.transform.localScale = Vector3.one * 0.8f; //changes scale property of these three specific dot types
    }

    //add the position to a list to keep track of where the dots all are
    dotPlaces.Add(theDot.transform.position);
    return theDot;
}

    /// <summary>
    /// Draws uniformly inside the screen inset by 3 units. A point is accepted when it lies farther
    /// than the game's playerSafetyStartBuffer from the player's current position and no collider
    /// in the mask overlaps a 1.5 radius. There is no cap on attempts, so a screen with no
    /// qualifying spot keeps looping.
    /// </summary>
    public Vector3 RandomSpawning(float buffer) //this randomly picks a position within the view screen for things to start at
    {
        bool goodSpawn_NotOnPlayerSpawn = false;
        while (!goodSpawn_NotOnPlayerSpawn)
        {
            okayPlace = new Vector3(Random.Range(-_theGame.screenHalfX + 3, _theGame.screenHalfX - 3),
                Random.Range(-_theGame.screenHalfY + 3, _theGame.screenHalfY - 3), 0);
            // dontSpawnDotsHere is the default mask; dontSpawnDotsOnDots replaces it when the flag
            // is set.
            LayerMask layerMask = _levelManager.dontSpawnDotsHere;
            if (dontSpawnDotsOnDots)
            {
                layerMask = _levelManager.dontSpawnDotsOnDots;
            }
            var colliding = Physics2D.OverlapCircle(okayPlace, 1.5f, layerMask); 
            if ((okayPlace - _theGame.player.transform.position).magnitude > _theGame.playerSafetyStartBuffer && !colliding)
            {
                goodSpawn_NotOnPlayerSpawn = true;
            }
        }

        return okayPlace;
    }
    
	void SpawnDotHorzRow(string kind, float pointMod, float howMany, float y)
    {
        // Spaces howMany dots evenly across the width. With 9 dots, a is a fifth of the
        // half-width, so for a half-width of 20 the x values run -16, -12, and so on up to 16.
        float a = _theGame.screenHalfX / ((howMany + 1) / 2);
        float rowX = a - _theGame.screenHalfX;
        for (int i = 0; i < howMany; i++)
        {
            var rowSpawnPos = new Vector3(rowX, y, 0); 
            var playerDirTest = rowSpawnPos - _theGame.player.transform.position;
            var colliding = Physics2D.OverlapCircle(rowSpawnPos, .5f, 21); 
            // Slots within playerThreshold of the player, or overlapping mask 21 within 0.5, get
            // no dot.
            if (playerDirTest.magnitude > _theGame.playerThreshold && !colliding)
            {
                SpawnDot(kind, new Vector3(rowX, y, 0), pointMod);
            }
            theDot.startSpd = 0;
            rowX += a;
        }
    }

    void SpawnDotGrid(string kind, float pointMod, float columns, float rows)
    {
        // Same spacing rule applied vertically. For 5 rows, a is a third of the half-height, so
        // the rows sit at -2/3, -1/3, 0, 1/3 and 2/3 of it.
        float a = _theGame.screenHalfY / ((rows + 1) / 2);
        float rowY = a - _theGame.screenHalfY;
        for(int i = 0; i < rows; i++)
        {
            SpawnDotHorzRow(kind, pointMod, columns, rowY);
            rowY += a;
        }
    }

    void DefinedSpawnPoint(Transform spawner)
    {
        startPos = spawner.position;
        Destroy(spawner.gameObject);
    }

    /// <summary>
    /// Two circles of radius r overlap when their centres are closer than 2r, so a radius of 1
    /// matches any recorded spawn within 2 units. Setting i to Count ends the loop at the first
    /// match.
    /// </summary>
    public bool CheckIfDotIsHere(Vector3 here, float circleRadius)
    {
        var isTru = false;
        for (int i=0;i<dotPlaces.Count;i++)
        {
            if ((here - dotPlaces[i]).magnitude < circleRadius*2)
            {
                i = dotPlaces.Count; //gets out of loop cause yes there is a dot here
                isTru = true;
            }
        }

        if (isTru)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void OnDestroy()
    {
        // Clears the back-button block that tutorial stage 4 sets each frame, so it does not
        // outlast the level.
        _theGame.uiManager.disableBackButton = false;
    }
}
