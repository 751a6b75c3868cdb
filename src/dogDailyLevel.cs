/*
 * Picks the five levels of a daily challenge and tracks how many days the player has played, both
 * in PlayerPrefs and in a platform achievement. Start builds the candidate pool from a fixed list
 * plus the extra-credit levels. GenerateDailyList turns the date into a number and seeds Unity's
 * random generator with it, so one date always yields the same five levels; it also names that
 * day's score key. CheckForNewDaily counts each new date once and reports progress.
 * CompareDailyScoresWithGC reads the achievement back and raises the local count if the remote one
 * is higher.
 */
using UnityEngine;
using System;

public class dogDailyLevel : MonoBehaviour {

	private dogGameScript _theGame;

	public bool inDailyLevel;
	public float currentTime;
	public float totalTime;
	public bool dailyLevelWin;
	public int dailyLevelNum;
	public int customDate;

	public int date;
	public string dailyPrefsRef;
	public string lastDailyPrefRef;
	public string numOfDailiesPrefRef;
	public int[] todaysLevels;
	public float[] starRatings = new float[3];
	public int[] levelNumList;
	private int _numOfLevels;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		levelNumList = new int[]{2, 3, 4, 6, 8, 9, 12, 14, 15, 16, 17, 18, 19, 21, 22, 23, 24, 26, 27, 28, 30, 31, 33, 34, 35, 38, 39, 41, 42, 44, 46, 47, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58};
		// Pool indices past the fixed list stand for extra-credit levels, mapped in
		// GenerateDailyList.
		_numOfLevels = levelNumList.Length + _theGame.levelManager.levelPrefabList.extraCredit.Length;
		lastDailyPrefRef = "Last Daily Played";
		numOfDailiesPrefRef = "Number of Dailies Played";
	}
	
	// Update is called once per frame
	void Update () {
	
		// dailyPrefsRef is only set by GenerateDailyList, so this cheat clears the score of the
		// day generated last.
		if(Input.GetKeyDown(KeyCode.V) && _theGame.enableCheats == true){
			PlayerPrefs.SetFloat(dailyPrefsRef, 0f);
		}
		
	}

	public void GenerateDailyList(){

		if(customDate == 0){
			// The day-of-year digits come first and the year digits follow, so day 45 becomes "45"
			// followed by the four year digits, parsed as one int.
			date = int.Parse(DateTime.Now.DayOfYear.ToString() + DateTime.Now.Year.ToString());
		}
		else{
			date = customDate;
		}
		dailyPrefsRef = "Daily Score " + date.ToString();
		UnityEngine.Random.seed = date;


		todaysLevels = new int[5];

		for(int ii = 0; ii < 5; ii++){
			// The max is exclusive, so n runs from 0 to _numOfLevels - 1.
			int n = UnityEngine.Random.Range(0, _numOfLevels);
			if(n < levelNumList.Length){
				todaysLevels[ii] = levelNumList[n];
			}
			else{
				// Extra-credit levels are numbered from 65; with the 42 fixed entries, n = 42
				// gives 65 and n = 43 gives 66.
				todaysLevels[ii] = n + 65 - levelNumList.Length;
			}


			// A duplicate is drawn again.
			for(int jj = 0; jj < ii; jj++){
				if(todaysLevels[ii] == todaysLevels[jj]){
					// The decrement cancels the outer loop's increment, so the same slot is drawn
					// again; break stops the scan.
					ii--;
					Debug.Log("Found Dup");
					break;
				}
			}
		}
	}

	public void CheckForNewDaily(){

		_theGame.debugText.text = PlayerPrefs.GetInt(numOfDailiesPrefRef).ToString() + "Dailies. Last Daily on " + PlayerPrefs.GetInt (lastDailyPrefRef).ToString();

		// Only the first call for a given date passes this test, so each day is counted once.
		if(date != PlayerPrefs.GetInt(lastDailyPrefRef)){ // new day

			PlayerPrefs.SetInt(lastDailyPrefRef, date);
			PlayerPrefs.SetInt(numOfDailiesPrefRef, PlayerPrefs.GetInt (numOfDailiesPrefRef) + 1);

			if(_theGame.iOS){
				// Each day is worth 3 percent, so 10 days report 30; from 30 days on the report is
				// a flat 100.
				if(PlayerPrefs.GetInt(numOfDailiesPrefRef) < 30) {
					_theGame.uiManager.ReportCheevoIOS("thirty_days", PlayerPrefs.GetInt(numOfDailiesPrefRef) * 3f);
				}
				else{
					_theGame.uiManager.ReportCheevoIOS("thirty_days", 100f);
				}
				
			}
			else if(_theGame.android){
				_theGame.uiManager.ReportNewDaily();
			}
		}

	}

	/// <summary>
	/// The callback runs when the platform returns achievements; the dailyCompared flag ensures
	/// only the first callback does the comparison.
	/// </summary>
	public void CompareDailyScoresWithGC () {
				
		Debug.Log ("Comparing the stuff should be happening");
		
		if(_theGame.iOS == true){

			Social.LoadAchievements (achievements => {
				
				if(_theGame.uiManager.dailyCompared == false){
					_theGame.uiManager.dailyCompared = true;
					if (achievements.Length > 0) {
						
						Debug.Log("Got " + achievements.Length + " achievement instances");
						for(int ii = 0; ii < achievements.Length; ii++){
							
							Debug.Log(achievements[ii].id);
							if(achievements[ii].id == "thirty_days"){
								
								float n = (PlayerPrefs.GetInt(numOfDailiesPrefRef)) * 3f;
								Debug.Log("Number of dailies (local) converted to: " + n.ToString());
								// The local count is raised only when the remote percentage is
								// higher; 45 percent becomes 45 / 3 = 15 days after truncation.
								if(achievements[ii].percentCompleted > PlayerPrefs.GetInt(numOfDailiesPrefRef) * 3f){
									Debug.Log("Was " + (PlayerPrefs.GetInt(numOfDailiesPrefRef)).ToString());
									float unitsCompleted = (float)achievements[ii].percentCompleted/3f;
									Debug.Log("n = " + unitsCompleted.ToString());
									int n2 = (int)unitsCompleted;
									Debug.Log("n2 = " + n2.ToString());
									// At 90 percent or more the count is set to 30, so a capped
									// 100 percent gives 30 days rather than 33.
									if(achievements[ii].percentCompleted < 90){
										PlayerPrefs.SetInt(numOfDailiesPrefRef, n2);
									}
									else{ // capped out at 100
										PlayerPrefs.SetInt(numOfDailiesPrefRef, 30);
									}
									Debug.Log("Now " + (PlayerPrefs.GetInt(numOfDailiesPrefRef)).ToString());
								}
							}
							
						}
						
					}
					
					else Debug.Log ("No achievements returned during CompareDailyScoresWithGC");
				}
				
			});
		}
	}


}
