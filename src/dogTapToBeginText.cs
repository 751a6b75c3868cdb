/*
 * Fades a Text in while on is true and out otherwise, using one clock held between 0 and 1 and the
 * shared basicFadeInOut curve, so reversing mid-fade continues from the current opacity. on is
 * public, but LateUpdate forces it false while _theGame.inGame is true (unless scriptTurnOff is
 * set) or no current level exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogTapToBeginText : MonoBehaviour {

    dogGameScript _theGame;
    dogLevelManager _levelManager;
    Text _text;
    Color _theColor;
    Color _clear;
    float _curveClock;

    public bool on;
    public bool scriptTurnOff;

    void Start() {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _levelManager = _theGame.GetComponent<dogLevelManager>();
        _text = GetComponent<Text>();
        _theColor = _text.color;
        // Same colour with zero alpha; Start applies it so the text begins invisible.
        _clear = _theColor * new Color(1f,1f,1f,0f);
        _text.color = _clear;
    }

    void LateUpdate() {
        if (_theGame.inGame && !scriptTurnOff) {
            on = false;
        }
        if (_levelManager.currentLevel == null) {
            on = false;
        }

        if (on) {
            FadeIn();
        }
        else {
            FadeOut();
        }
    }

    void FadeIn() {
        
        if (_curveClock < 1f) {
            _curveClock += Time.deltaTime;
        }
        else {
            _curveClock = 1f;
        }
        _text.color = Color.Lerp(_clear,_theColor,_theGame.theCurves.basicFadeInOut.Evaluate(_curveClock));
    }

    void FadeOut() {

        if (_curveClock > 0f) {
            _curveClock -= Time.deltaTime;
        }
        else {
            _curveClock = 0f;
        }
        _text.color = Color.Lerp(_clear,_theColor,_theGame.theCurves.basicFadeInOut.Evaluate(_curveClock));
    }
}
