/*
 * Fades an in-game button and its shadow child in and out. LateUpdate asks TurnOnOff to show them
 * during "Level In Game" or when the current level sets showButtons. TurnOnOff moves a 0 to 1
 * clock at 2 per second, draws both only while the clock is above 0, and blends their colours
 * between clear and default along basicFadeInOut. Default colours follow the shared button
 * material when its colour changes.
 */
using UnityEngine;

public class dogButtonInGame : MonoBehaviour
{
    private dogGameScript _theGame;
    private Renderer _rend;
    private Renderer _shadowRend;
    private Collider2D _col2d;

    private float _clock = 0;

    private Color _defaultColor;
    private Color _clearColor;

    private Color _shadowColor;
    private Color _clearShadowColor;

	// Use this for initialization
	void Start ()
    {
	    _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _rend = this.GetComponent<Renderer>();
        _shadowRend = this.transform.GetChild(0).GetComponent<Renderer>();
        _col2d = this.GetComponent<Collider2D>();
        // Hidden until the first fade-in raises the clock above 0.
        _rend.enabled = false;
        _shadowRend.enabled = false;

        _defaultColor = _rend.material.color;
        _clearColor = _defaultColor * _theGame.clearAlpha;

        _shadowColor = _shadowRend.material.color;
        _clearShadowColor = _shadowColor * _theGame.clearAlpha;
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if ((dogGamePhases.gamePhase == "Level In Game") || (_theGame.levelManager.currentLevel != null && _theGame.levelManager.currentLevel.showButtons == true))
        {
            TurnOnOff(true);
        }
        else
        {
            TurnOnOff(false);
        }


        // The shadow colour is refreshed only when the button material's colour differs, not when
        // the shadow material changes alone.
        if (_defaultColor != _theGame.matList.buttonInGame_mat.color)
        {
            _defaultColor = _theGame.matList.buttonInGame_mat.color;
            _clearColor = _defaultColor * _theGame.clearAlpha;
            _shadowColor = _theGame.matList.shadow_mat.color;
            _clearShadowColor = _shadowColor * _theGame.clearAlpha;
        }
	}

    void TurnOnOff(bool turnOn)
    {
        if (turnOn)
        {
            if (_clock < 1)
            {
                // A full fade takes half a second; the clock can pass 1 or 0 by one frame's step.
                _clock += 2 * Time.deltaTime;
            }
        }
        else
        {
            if (_clock > 0)
            {
                _clock -= 2 * Time.deltaTime;
            }
        }

        if (_clock <= 0)
        {
            _rend.enabled  = false;
            _shadowRend.enabled = false;
        }
        else
        {
            _rend.enabled = true;
            _shadowRend.enabled = true;
        }

        // The collider follows the request at once, so the button can be hit while fading in but
        // not while fading out.
        _col2d.enabled = turnOn;

        _rend.material.color = Color.Lerp(_clearColor, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
        _shadowRend.material.color = Color.Lerp(_clearShadowColor, _shadowColor, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
    }
}
