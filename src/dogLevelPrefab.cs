/*
 * Carries a level's authored settings and hands them to the current level. Awake sets the point
 * goal and the player start from the PlayerSpawnPoint child, which it then destroys. Start copies
 * the rule flags, helper text, star scores and time to the parent dogLevels, and during a daily it
 * adds the star scores to the daily totals. Update destroys the prefab once it has no children
 * left.
 */
using UnityEngine;

public class dogLevelPrefab : MonoBehaviour {

	private dogGameScript _theGame;
	private dogLevelManager _levelManager;

	private Transform _playerSpawn;
	public float pointGoal;

	public bool notEnoughBluePossible;
	public bool noBlueSwitching;
	public bool lockAllBluePossible;

	public float levelTime;

	[Header("Helper Text")]
	public bool helperTextEnabled;
	public string helperText;

	[Header("Star Scores")]
	public float[] starScores = new float[3];

	// Use this for initialization
	void Awake () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_levelManager = GameObject.Find("TheGame").GetComponent<dogLevelManager> ();

		_levelManager.currentLevel.pointGoal = pointGoal;

		// The child must be named exactly PlayerSpawnPoint; it is destroyed once its position is
		// read.
		_playerSpawn = transform.Find ("PlayerSpawnPoint");
		_levelManager.currentLevel.startPos = _playerSpawn.position;
		Destroy(_playerSpawn.gameObject);
	}

	void Start(){

		dogLevels theLevelsStuff = transform.parent.GetComponent<dogLevels>();

		theLevelsStuff.notEnoughBluePossible = notEnoughBluePossible;
		theLevelsStuff.noBlueSwitching = noBlueSwitching;
		theLevelsStuff.lockAllBluePossible = lockAllBluePossible;
		theLevelsStuff.helperTextEnabled = helperTextEnabled;
		theLevelsStuff.helperText = helperText;

		// A zero first entry keeps the level's existing star scores.
		if(starScores[0] != 0){
			theLevelsStuff.starScores = starScores;
		}

		if(_theGame.dailyLevelManager.inDailyLevel == true){
			Debug.Log(starScores[0].ToString() + "  " + starScores[1].ToString()+ "  " + starScores[2].ToString());
			// Daily stars are summed over the day's levels; five levels each needing 10 for the
			// first star give 50.
			_theGame.dailyLevelManager.starRatings[0] += starScores[0];
			_theGame.dailyLevelManager.starRatings[1] += starScores[1];
			_theGame.dailyLevelManager.starRatings[2] += starScores[2];
		}

		// A levelTime of 0 keeps the level's default start score.
		if(levelTime != 0){
			theLevelsStuff.levelStartScore = levelTime;
		}

	}

	void Update () {
		// Once every child has been removed, the empty prefab object is destroyed too.
		if(this.transform.childCount == 0){
			Destroy(this.gameObject);
		}
	}

}
