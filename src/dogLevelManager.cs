/*
 * Creates, advances, restarts and ends levels by instantiating a level prefab at the origin and
 * setting the number on its dogLevels component. When advancing, the new level is built before the
 * old one is scrapped. currentLevel is repointed only after ScrapLevel, so ScrapLevel acts on the
 * outgoing level. StartNextLevel consults the level bundler and UI manager, showing a bundle name
 * page or returning to the main menu when the next level opens a new or locked bundle. Restarts
 * reuse the advance paths after stepping the level number back by one. Daily levels are given
 * number 999 and go through their own start and restart methods. Progress and settings are stored
 * in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

/// the methods here are specific to the Dodge the Dots game and not applicable to any other project

[System.Serializable]
public class dogLevelPrefabList
{
    /// <summary>
    /// Holds prefab references grouped by mechanic under inspector headers; extraCredit is an array
    /// rather than named fields.
    /// </summary>
    [Header("Basic Levels")]                    
    public Transform levelBasicBlue;
    public Transform levelBigReds;
    public Transform levelSafeZoneIntro;
    public Transform levelPacMan;
    public Transform levelBlueBasicWithRedBorder;

    [Header ("Grower/Shrinker Levels")]
    public Transform levelGrowerIntro;
    public Transform levelIntroShrinker;
    public Transform levelHorzGrowerHall;
    public Transform levelShrinkerHalls;
    public Transform levelBigRoomOfRed;

    [Header("Lock Levels")]
    public Transform levelIntroLocks;
    public Transform levelLockedRooms;
    public Transform levelLockedRooms2;
    public Transform levelLockCascade;
    public Transform levelBlueUnlocksRed;
    public Transform levelLockedCross;
    public Transform levelLockedRedHalls;

    [Header("Glass Levels")]
    public Transform levelDenseRedGlassCloud;              
    public Transform levelDenseRedGlassCloud2;
    public Transform levelRedGlassGrid;
    public Transform levelGlassGrowersAndShrinkers;
    public Transform levelGlassTunnel;

    [Header ("Path Levels")]
    public Transform levelPathIntro;                   
    public Transform levelPathRedAtSides;           
    public Transform levelCircleIntro;
    public Transform levelConcentricCircles;
    public Transform levelWallsWithGaps;        
    public Transform levelCirclesWithSafeZones;
    public Transform levelRedPathGates;
    public Transform levelColorShiftWithPaths;
    public Transform levelRedCenterCircles;
    public Transform levelPathSafteyTeacher;
    public Transform level3LinesWithEpicycles;
    public Transform levelDenseCircleNetwork;
    public Transform levelPathHallways;

    [Header("Sticky Levels")]
    public Transform levelStickyIntro;                      
    public Transform levelStickyRedColumn;      
    public Transform levelReachingWithStickies;
    public Transform levelStickyTree;
    public Transform levelStickyBlueShrinkers;
    public Transform levelStickyShell;
    public Transform levelStickyTreeSliders;

    [Header("Repulser Levels")]
    public Transform levelIntroRepulsers;                   
    public Transform levelRepulserRedEdges;         
    public Transform levelRepulsersOnPath;          
    public Transform levelRepulserSnowflake;        
    public Transform levelRepulsersThruReds;        

    [Header("Seeker Levels")]
    public Transform levelIntroSeekers;                     
    public Transform levelSeeker4Groups;            
    public Transform levelRedSeekersInBoxField;     
    public Transform levelRepulsersAndGlassSeekers;
    public Transform levelGlassRedSeekers;
    public Transform levelSeekersInBox;
    public Transform levelSeekersVsLockers;
    public Transform levelStickiesAndSeekers;

    [Header("Seeker Locker Levels")]
    public Transform levelIntroSeekerLockers;
    public Transform levelSeekerLockerGrid;
    public Transform levelRaceTheSeekerLockers;
    public Transform levelSoloBlueSeekerLockers;
    public Transform levelSeekerLockerHelper;
    public Transform levelSeekerLockersInBox;

    [Header("Pushable Block Levels")]
    public Transform levelIntroColorSwitcher;                // intro
    public Transform levelOppositeColorShifters;    
    public Transform levelSmallSoloRed;
    public Transform levelOutsideTheBoxes;
    public Transform levelMobileWallBox;
    public Transform levelRedBlueBox;
    public Transform levelLockedBlockIntro;

    [Header("Frozen Levels")]
    public Transform levelIntroFrozen;
    public Transform levelFrozenClusters;
    public Transform levelFrozenLattice;

    [Header("Slider Levels")]
    public Transform levelTiltMadness;
    public Transform levelIntroSliders;
    public Transform levelIntroSliders2;
    public Transform levelRedSlidersAndColorShifters;
    public Transform levelBasicFreeSlider;
    public Transform levelSliderThreadNeedle;

    [Header("Extra Credit")]
    public Transform[] extraCredit;
}

public class dogLevelManager : MonoBehaviour 
{
    dogGameScript _theGame;
    dogUIManager _uiManager;
    dogLevelBundle _levelBundler;

    /// <summary>
    /// _level holds the most recently instantiated level, and the advancing methods copy it into
    /// currentLevel once the old level has been scrapped.
    /// </summary>
    Transform _level;

    public Transform levelPrefab;
    public Transform tutorialLevelPrefab;
    public Transform testLevelPrefab;

    public dogLevels currentLevel;
    public int numberOfLevels;
    public int numberOfTutorials;
    public int lastLevelPlayed;
    public int previousLevel;
    public Transform[] testLevels;

    public dogLevelPrefabList levelPrefabList;

    public LayerMask dontSpawnDotsHere;
    public LayerMask dontSpawnDotsOnDots;

    public float totalTimeTally;

    void Start()
    {
        _theGame = gameObject.GetComponent<dogGameScript>();
        _uiManager = gameObject.GetComponent<dogUIManager>();
        _levelBundler = GameObject.Find("Level Bundler").GetComponent<dogLevelBundle>();

        lastLevelPlayed = PlayerPrefs.GetInt(_theGame.uiManager.playerLeftOffAtPrefsString);
    }

    /// <summary>
    /// -1 loads the test level prefab and leaves its levelNum as the prefab sets it; any other
    /// number loads the regular prefab with that number. Callers that leave a level scrap it first,
    /// as StartNextTutorial does before calling this.
    /// </summary>
    public void StartLevelX(int levelNum)
    {
        if (levelNum == -1)
        {
            _level = (Transform)Instantiate(testLevelPrefab, Vector3.zero, Quaternion.identity);
        }
        else
        {
            _level = (Transform)Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);
            _level.GetComponent<dogLevels>().levelNum = levelNum;
        }

        currentLevel = _level.GetComponent<dogLevels>();
        _theGame.PlayerVisibilityOnOff(true);

        _uiManager.currentPage = "off";       
        _uiManager.currentSettingsPage = string.Empty;

        _uiManager.numberOfFailures = 0;
    }

    public void StartTutorial()                                         
    {
        _level = (Transform)Instantiate(tutorialLevelPrefab, Vector3.zero, Quaternion.identity);
        currentLevel = _level.GetComponent<dogLevels>();
        // levelNum is set after instantiation, so whatever the tutorial prefab holds is replaced
        // by 1.
        currentLevel.levelNum = 1;
        _theGame.PlayerVisibilityOnOff(true);

        _theGame.uiManager.whiteOutOn = false;
    }

    public void StartNextTutorial()
    {
        // After the last tutorial, the tutorial level is scrapped with false rather than the true
        // used elsewhere, and regular play starts at level 1.
        if (currentLevel.levelNum + 1 > numberOfTutorials)
        {
            currentLevel.ScrapLevel(false);   
            StartLevelX(1);
            _uiManager.currentPage = "off";
            return;
        }

        _level = (Transform)Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);
        _level.GetComponent<dogLevels>().levelNum = currentLevel.levelNum + 1;
        // Later tutorial steps use the regular prefab but are flagged as tutorials, so
        // RestartLevel routes them back through StartNextTutorial.
        _level.GetComponent<dogLevels>().tutorial = true;
        _theGame.ResetStats();
        _theGame.ResetPlayerPosition();
        currentLevel.ScrapLevel(true);
        currentLevel = _level.GetComponent<dogLevels>();
    }

    public void StartNextLevel(bool restartFromFail)
    {                   
        // want to show the bundle page if the next level is in a new bundle
        bool hasAChange = false;
        // Example: if level 10 is in bundle 0 and level 11 is in bundle 1, the page for bundle 1
        // is shown when level 11 is unlocked and the current level is not flagged firstInABundle.
        // Otherwise the UI turns off.
        int curBundleNum = _levelBundler.WhatBundleAmIIn(currentLevel.levelNum);
        if (curBundleNum + 1 == _levelBundler.WhatBundleAmIIn(currentLevel.levelNum + 1))
        {
            hasAChange = true;
            // still moving back to main menu though if the player can't play any new levels on the next bundle
            if (!IsTheNextLevelLocked(currentLevel.levelNum) && !currentLevel.firstInABundle)
            {
                _uiManager.currentPage = "Bundle Name";
                _uiManager.levelBundleNamePageText.theText.text = _levelBundler.bundleNames[curBundleNum + 1];
                _uiManager.bundleNamePage.nextLevel = currentLevel.levelNum + 1;
            }
            else
            {
                _uiManager.currentPage = "off";
            }
        }
        else
        {
            _uiManager.currentPage = "off";
        }                       

        // there are enough stars to unlock, but the game locked it because it's still the OLD level bundle and not the new one
        if (hasAChange && IsTheNextLevelLocked(currentLevel.levelNum) && _uiManager.levelBundler.enableStarRequirements)
        {
            _levelBundler.changeToNextBundleToShowLock = true;
            _uiManager.BackToMain();         
            _levelBundler.changeToNextBundleToShowLock = false;
            return;
        }

        // This check runs after the page was chosen above, so passing the last level returns to
        // the main menu regardless of that choice.
        if (currentLevel.levelNum + 1 > numberOfLevels)
        {
            _uiManager.BackToMain();
            return;
        }
        // On the bundle page no new level is built. The old level is scrapped, and the page's
        // nextLevel holds the number to start.
        if (_uiManager.currentPage == "Bundle Name")
        {
            _theGame.ResetStats();
            _theGame.ResetPlayerPosition();
            currentLevel.ScrapLevel(true);
            _theGame.soundManager.PlayUnlockLeveBundle();
        }
        else
        {
            _level = (Transform)Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);
            _level.GetComponent<dogLevels>().levelNum = currentLevel.levelNum + 1;
            _theGame.ResetStats();
            _theGame.ResetPlayerPosition();
            currentLevel.ScrapLevel(true);
            currentLevel = _level.GetComponent<dogLevels>();
        }

        // Restarts after a failure keep the count that RestartLevel just raised; other advances
        // clear it.
        if (!restartFromFail)
        {
            _uiManager.numberOfFailures = 0;
        }
    }

    /// <summary>
    /// The next level is locked when the total star score is strictly below the requirement of its
    /// bundle: with 30 needed, 29 stars is locked and 30 is open.
    /// </summary>
    public bool IsTheNextLevelLocked(int currentLevelNum)
    {
        int bundleNum = _levelBundler.WhatBundleAmIIn(currentLevelNum + 1);
        if (_uiManager.totalStarScore < _levelBundler.numOfStarsToUnlockBundle[bundleNum])
        {
            return true;
        }
        return false;
    }

    public void ContinueWhereYouLeftOff()
    {               
        // if you have beat all the levels, continue brings you to last level (which you can play over again - and unlock stars for it)
        if (PlayerPrefs.GetInt(_theGame.uiManager.playerLeftOffAtPrefsString) <= numberOfLevels)
        {
            StartLevelX(PlayerPrefs.GetInt(_theGame.uiManager.playerLeftOffAtPrefsString));
        }
        else
        {
            StartLevelX(numberOfLevels);
        }
    }

    public void StartDailyLevel()
    {
        // The daily list is regenerated and every daily counter is cleared before the first daily
        // level is built, so a call here starts the run over. starRatings becomes three zeros.
        _theGame.dailyLevelManager.GenerateDailyList();

        _theGame.dailyLevelManager.inDailyLevel = true;
        _theGame.dailyLevelManager.currentTime = 0;
        _theGame.dailyLevelManager.totalTime = 0;
        _theGame.dailyLevelManager.dailyLevelNum = 1;
        _theGame.dailyLevelManager.starRatings = new float[3];
        _theGame.dailyLevelManager.dailyLevelWin = false;
        _theGame.win = false;
        _theGame.ResetStats();

        _level = (Transform)Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);
        _level.GetComponent<dogLevels>().levelNum = 999;               
        currentLevel = _level.GetComponent<dogLevels>();
        _theGame.PlayerVisibilityOnOff(true);

        _uiManager.currentPage = "off";  
        _uiManager.currentSettingsPage = string.Empty;
        _uiManager.numberOfFailures = 0;

        _theGame.dailyLevelManager.CheckForNewDaily();
    }

    public void NextDailyLevel()
    {
        // Each daily level after the first uses the same number. The new level is built before the
        // old one is scrapped.
        _level = (Transform)Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);
        _level.GetComponent<dogLevels>().levelNum = 999;

        _uiManager.currentPage = "off";
        _uiManager.currentSettingsPage = string.Empty;
        _uiManager.numberOfFailures = 0;

        _theGame.ResetStats();
        _theGame.ResetPlayerPosition();
        currentLevel.ScrapLevel(true);
        currentLevel = _level.GetComponent<dogLevels>();
    }

    public void RestartDaily()
    {
        // The whole daily run restarts: the current level is scrapped, and StartDailyLevel
        // regenerates the list and resets the totals.
        _theGame.inGame = false;
        _theGame.PlayerEnableDisable(false, true);
        currentLevel.ScrapLevel(true);

        StartDailyLevel();
    }

    /// <param name="restartFromFail"></param>
    public void RestartLevel(bool restartFromFail)
    {
        // A daily level restarts the whole daily run instead of just the current level.
        if (_theGame.dailyLevelManager.inDailyLevel)
        {
            RestartDaily();
            return;
        }

        _theGame.inGame = false;
        _theGame.PlayerEnableDisable(false, true);              
        currentLevel.KillAllDots();
        // Stepping the number back lets the advance paths rebuild the same level: on level 12 it
        // becomes 11, and StartNextLevel builds 11 + 1 = 12. As a result, restarting the first
        // level of a bundle also passes through the bundle-change check.
        currentLevel.levelNum --;

        // This is read before advancing because currentLevel points at the rebuilt level
        // afterwards, and that rebuilt level is the one told to skip its helper text.
        bool hadHelper = currentLevel.helperTextEnabled;

        // The count is raised before StartNextLevel, which keeps it only when restartFromFail is
        // true.
        if (restartFromFail)
        {
            _uiManager.numberOfFailures ++;
        }

        if (currentLevel.tutorial)
        {
            StartNextTutorial();
        }
        else
        {
            StartNextLevel(restartFromFail);
        }

        if (hadHelper)
        {
            currentLevel.skipHelperText = true;
        }
    }

    public void SkipLevelFromPause()
    {           
        // Kills the dots and advances with failures cleared. The level number is not stepped back,
        // so the following level is built.
        _theGame.inGame = false;
        _theGame.PlayerEnableDisable(false, true);
        _theGame.PlayerVisibilityOnOff(false);

        _theGame.uiManager.whiteOutOn = false;

        currentLevel.KillAllDots();
        StartNextLevel(false);      
    }

    /// <summary>
    /// Saves the player as being on the last level, turns star requirements off on the bundler and
    /// selects bundle 0.
    /// </summary>
    public void UnlockGame()
    {                                
        // for unlocking the game
        PlayerPrefs.SetInt(_theGame.uiManager.playerIsOnLevelPrefsString, numberOfLevels);
        PlayerPrefs.SetInt("Enable Star Requirements", 1);
        _theGame.uiManager.levelBundler.enableStarRequirements = false;
        _theGame.uiManager.levelBundler.changeToBundle = 0;
    }

    /// <summary>
    /// Puts progress back to level 1, clears best scores, turns star requirements on, stores 999 as
    /// the lowest score and returns to the language page.
    /// </summary>
    public void ResetGame()
    {
        PlayerPrefs.SetInt (_theGame.uiManager.playerIsOnLevelPrefsString, 0);
        PlayerPrefs.SetInt (_theGame.uiManager.playerLeftOffAtPrefsString, 1);
        _uiManager.currentPage = "Start Language Page";
        _uiManager.ClearBestScores();

        PlayerPrefs.SetInt ("Enable Star Requirements", 2);               
        _theGame.uiManager.levelBundler.enableStarRequirements = true;
        PlayerPrefs.SetFloat(_uiManager.lowestScorePrefsString, 999f);                       

        PlayerPrefs.SetInt("Language Selected", 1);
    }
}
