/*
 * Draws the level countdown as an arc over the player's threshold circle. It copies that circle's
 * position and world scale every LateUpdate and redraws the arc only while in game.
 */
using UnityEngine;

public class dogPlayerTimerCircle : MonoBehaviour {

	dogGameScript _theGame;

	public LineRenderer lineRend;

	// Use this for initialization
	void Start () {
	
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		lineRend = GetComponent<LineRenderer>();
		lineRend.SetColors(_theGame.colorManager.palette[10],_theGame.colorManager.palette[10]);
		ResetCircle();

	}
	
	void LateUpdate () {
	
		transform.position = _theGame.player.thresholdCircle.position;
		transform.localScale = _theGame.player.thresholdCircle.lossyScale;
		
		if (_theGame.inGame) {
			// Remaining time as a share of a full turn, such as 30 of 60 giving 180 degrees. Any
			// magnitude above 360 is set to 360.
			float degs = _theGame.levelManager.currentLevel.countDown/ _theGame.levelManager.currentLevel.levelStartScore * 360;
			if (Mathf.Abs(degs) > 360){
				degs = 360;
			}
			// Pulls the arc inside the threshold ring by 2.5 pixels' worth of units.
			float vertexScale = _theGame.playerThreshold - (2.5f / dogGameScript.pixelsPerUnit);
			dogLineEffects.MakeCircle (lineRend, 360, degs, 5f, vertexScale);
		}
		
	}

	/// <summary>
	/// Resets the circle.
	/// </summary>
	public void ResetCircle(){

		// Draws a full circle in the neutral palette color.
		dogLineEffects.MakeCircle(lineRend, 180, 360, 5f, _theGame.playerThreshold);
		lineRend.SetColors(_theGame.colorManager.palette[10],_theGame.colorManager.palette[10]);

	}
}
