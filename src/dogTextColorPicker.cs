/*
 * Keeps a Text's colour equal to entry colorNum of the colour manager's palette, setting it in
 * Start and copying it again in any frame where the two differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogTextColorPicker : MonoBehaviour {

    dogGameScript _theGame;
    Text _theText;
    public int colorNum;

    void Start() {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _theText = GetComponent<Text>();
        _theText.color = _theGame.colorManager.palette[colorNum];
    }

    void LateUpdate() {
        if (_theText.color != _theGame.colorManager.palette[colorNum]) {
            _theText.color = _theGame.colorManager.palette[colorNum];
        }
    }
}
