/*
 * Lays out a chain of key and lock dots once, in Start, by walking this spawner across the current
 * level. At each step it spawns a key dot at its position and sometimes a smaller locked dot
 * nearby. It then moves by a randomly turned step that avoids blocked areas and existing dots, and
 * clamps its position inside fixed bounds.
 */
using UnityEngine;
public class dogLockChainSpawner : MonoBehaviour {
	
	private dogGameScript _theGame;
	public Transform dotSpawnerPrefab;
		public int startKeyNumber = 0;
	public int chainLength;
	public Vector3 startDirection;
	private float _angle = 0;
	/// <summary>
	/// Minimum and maximum step distance, read as indices 0 and 1.
	/// </summary>
	public float[] stepLength = new float[2];
	/// <summary>
	/// Minimum and maximum turn applied to the previous step direction.
	/// </summary>
	public float[] rotationRange = new float[2];
	private float _spaceBuffer = 1.5f;
	private int _breakpoint = 100;
	
	void Start () {
		
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		
		Vector2 defVec2 = Vector2.zero;
		Vector3 workingStep = Vector3.zero;
		Vector3 workingPos = Vector3.zero;
		bool isNotViable = false;
		int count = 0;
		
		for (int i = startKeyNumber; i < (startKeyNumber + chainLength); i++){

			// Safety Buffer
			if ((transform.position - _theGame.levelManager.currentLevel.startPos).magnitude < _theGame.playerSafetyStartBuffer){
				// Too close to the level start: the index is repeated, but the advance below still
				// runs, so the spawner keeps moving until it clears the buffer.
				i--;
				}
			else{



				// Dot
				dogDot spawnedDot = _theGame.levelManager.currentLevel.SpawnDot(
				"Blue basic",
				transform.position,
				0);
				
				// With startKeyNumber 0, dot 0 is unlocked with key 1 and dot 1 has lock 1 and key
				// 2, so each lock number matches the previous dot's key.
				if (i != startKeyNumber){
					spawnedDot.locked = true;
					spawnedDot.lockNumber = i;
				}
				spawnedDot.key = true;
				spawnedDot.keyNumber = i+1;
				spawnedDot.startSpd = 0;	
				
				// Counting from the chain start, k = 3, 6 and 12 give a red dot and k = 4 and 8
				// give a grey one, because the multiple-of-three test runs first.
				int k = i - startKeyNumber;
				
				// Entity B (val)
				if (k % 3 == 0 && k != 0){
					
					bool viable = false;
					workingStep = Vector3.zero;
					count = 0; 
					_angle = Random.Range(0f, 360f);
					
					// Each rejected candidate turns the angle by one and draws a new length. A
					// spot is accepted only if nothing on the blocking layer and no dot lies
					// within the buffer.
					while (!viable && count < _breakpoint){
						defVec2 = Vector2.up.Rotate(_angle).normalized * Random.Range(stepLength[0], stepLength[1]);
						workingStep = (Vector3)defVec2;
						workingPos = transform.position + workingStep;
						isNotViable = Physics2D.OverlapCircle((Vector2)workingPos, _spaceBuffer, _theGame.levelManager.dontSpawnDotsHere);
						if (!isNotViable){
							if (!_theGame.levelManager.currentLevel.CheckIfDotIsHere(workingPos,_spaceBuffer)){
								viable = true;
							}
							else{
							_angle++;
							}
						}
						else{
							_angle++;
						}
						
						count++;
						// On giving up, workingStep still holds the last rejected candidate, and
						// the dot is placed there.
						if (count == _breakpoint){
							Debug.Log("Gave Up");
						}
					}
					
					spawnedDot = _theGame.levelManager.currentLevel.SpawnDot(
					"Red basic",
					transform.position + workingStep,
					0);
					spawnedDot.locked = true;
					// Locked to i+1, the key number of the dot spawned in this same step.
					spawnedDot.lockNumber = i+1;
					spawnedDot.startSpd = 0;	
					spawnedDot.transform.localScale = Vector3.one * 0.75f;
					
				}
				
				
				// Entity S (slider)
				else if (k % 4 == 0 && k != 0){
					
					
					bool viable = false;
					workingStep = Vector3.zero;
					count = 0; 
					_angle = Random.Range(0f, 360f);
					
					while (!viable && count < _breakpoint){
						defVec2 = Vector2.up.Rotate(_angle).normalized * Random.Range(stepLength[0], stepLength[1]);
						workingStep = (Vector3)defVec2;
						workingPos = transform.position + workingStep;
						isNotViable = Physics2D.OverlapCircle((Vector2)workingPos, _spaceBuffer, _theGame.levelManager.dontSpawnDotsHere);
						if (!isNotViable){
							if (!_theGame.levelManager.currentLevel.CheckIfDotIsHere(workingPos,_spaceBuffer)){
								viable = true;
							}
							else{
							_angle++;
							}
						}
						else{
							_angle++;
						}
						
						count++;
						if (count == _breakpoint){
							Debug.Log("Gave Up");
						}
					}
					
					spawnedDot = _theGame.levelManager.currentLevel.SpawnDot(
					"Grey basic shrinker",
					transform.position + workingStep,
					0);
					spawnedDot.locked = true;
					spawnedDot.lockNumber = i+1;
					spawnedDot.startSpd = 0;	
					spawnedDot.transform.localScale = Vector3.one * 0.75f;
				}
			}
				
				
				
			// Advance
			bool viable2 = false;
			count = 0; 
			_angle = Random.Range(rotationRange[0], rotationRange[1]);
			
			while (!viable2 && count < _breakpoint){
				defVec2 = (Vector2)startDirection;
				defVec2 = defVec2.Rotate(_angle).normalized * Random.Range(stepLength[0], stepLength[1]);
				workingStep = (Vector3)defVec2;
				workingPos = transform.position + workingStep;
				isNotViable = Physics2D.OverlapCircle((Vector2)workingPos, _spaceBuffer, _theGame.levelManager.dontSpawnDotsHere);
				if (!isNotViable){
					if (!_theGame.levelManager.currentLevel.CheckIfDotIsHere(workingPos,_spaceBuffer)){
						viable2 = true;
					}
					else{
					_angle++;
					}
				}
				else{
					_angle++;
				}
				count++;
				if (count == _breakpoint){
					Debug.Log("Gave Up");
				}
			}
			// Keeping the accepted step makes it the base direction for the next turn, so the path
			// bends gradually.
			startDirection = workingStep;
			transform.position = transform.position + startDirection;
			
			// Positions beyond ±25 on x or ±14 on y are pulled back to ±23 and ±13, and z is reset
			// to 0.
			if (transform.position.x > 25f){
				transform.position = new Vector3(23f, transform.position.y, 0);
			}
			if (transform.position.x < -25f){
				transform.position = new Vector3(-23f, transform.position.y, 0);
			}
			if (transform.position.y > 14f){
				transform.position = new Vector3(transform.position.x, 13f, 0);
			}
			if (transform.position.y < -14f){
				transform.position = new Vector3(transform.position.x, -13f, 0);
			}
		}
	}
}
