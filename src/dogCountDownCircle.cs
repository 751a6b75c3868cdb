/*
 * Draws the level timer as a LineRenderer arc. Start builds a full circle, hidden; LateUpdate
 * shows it while the parent Canvas is enabled and, while inGame, rebuilds the arc from countDown
 * over levelStartScore. Its colour is palette entry 12 with alpha scaled by 0.1 when that entry is
 * white and by 0.05 otherwise. That colour is reapplied during "Level Spawning" and on each
 * in-game frame.
 */
using UnityEngine;

public class dogCountDownCircle : MonoBehaviour
{
    private dogGameScript _theGame;
    private LineRenderer _lineRend;
    private Canvas _parentCanvas;

    private float _theta;

    private Color newColor;
    private Color fader;

	// Use this for initialization
	void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _lineRend = this.GetComponent<LineRenderer>();
        _parentCanvas = this.transform.parent.GetComponent<Canvas>();
        _lineRend.enabled = false;

        _theta = 360;
        dogLineEffects.MakeCircle(_lineRend, 720, _theta, 50, 13.7f);

        fader = new Color(1, 1, 1, 0.05f);

        if (_theGame.colorManager.palette[12] == Color.white)
        {
            fader = new Color(1, 1, 1, 0.1f);
        }

        newColor = (_theGame.colorManager.palette[12] * fader);
        _lineRend.SetColors(newColor, newColor);
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if (_parentCanvas.enabled == false)
        {
            _lineRend.enabled = false;
        }
        else
        {
            _lineRend.enabled = true;
        }

        // Tracks palette changes: the fader is rebuilt only when the white test and its current
        // alpha disagree.
        if (_theGame.colorManager.palette[12] == Color.white && fader.a != 0.1f)
        {
            fader = new Color(1, 1, 1, 0.1f);
        }
        else if (_theGame.colorManager.palette[12] != Color.white && fader.a != 0.05f)
        {
            fader = new Color(1, 1, 1, 0.05f);
        }

        if (dogGamePhases.gamePhase == "Level Spawning")
        {
            newColor = (_theGame.colorManager.palette[12] * fader);
            _lineRend.SetColors(newColor, newColor);
        }

        if (_theGame.inGame == true)
        {
            // Half the time left gives a half circle: countDown 30 of levelStartScore 60 gives 180
            // degrees; anything past plus or minus 360 becomes 360.
            _theta = (_theGame.levelManager.currentLevel.countDown / _theGame.levelManager.currentLevel.levelStartScore) * 360;
            if (Mathf.Abs(_theta) > 360)
            {
                _theta = 360;
            }
            dogLineEffects.MakeCircle(_lineRend, 720, _theta, 50, 13.7f);
            
            newColor = (_theGame.colorManager.palette[12] * fader);
            _lineRend.SetColors(newColor, newColor);
        }
	}
}
