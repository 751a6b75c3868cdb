/*
 * Shows a number that rides on the player: each frame the object snaps to the player, its child
 * Text drifts up 4 units a second and fades from the timer material colour to transparent, and
 * after one second the object destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogFloatingNumber : MonoBehaviour
{
    private dogGameScript _theGame;
    private Text _theText;

    private float _colorClock;
    private Color _defaultColor;
    private Color _clearColor;

    private float _spd = 4;

	// Use this for initialization
	void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _theText = this.transform.GetChild(0).GetComponent<Text>();
        _defaultColor = _theGame.matList.timerNumbers_mat.color;
        _clearColor = _defaultColor * new Color(1, 1, 1, 0);
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        transform.position = _theGame.player.transform.position;
        _theText.rectTransform.Translate(Vector3.up * _spd * Time.deltaTime);
        
        _colorClock += Time.deltaTime;
        _theText.color = Color.Lerp(_defaultColor, _clearColor, _colorClock);

        if (_colorClock > 1)
        {
            GameObject.Destroy(this.gameObject);
        }
	}
}
