using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets a palette name once at start, for texts outside the language manager.
/// </summary>
public class dogColorPaletteName : MonoBehaviour {

	dogGameScript _theGame;
	Text _theText;
	public int paletteNum;
	// sets the palette name independently for things that don't listen to language manager
	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theText = GetComponent<Text>();
		// paletteNum counts from 1, so palette 1 reads paletteNames[0]; 0 would throw.
		_theText.text = _theGame.colorManager.paletteNames[paletteNum-1];
	}
}
