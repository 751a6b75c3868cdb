/*
 * Grows a touch marker while on is true, going by the GameObject's name: "1" names scale by
 * playerScaleIn, and "2" names scale by basicFadeInOut at full scale 4 instead of 3. "Center"
 * names start at 0.75/3 = 0.25. The clock rises 2.2 per second in FixedUpdate until it reaches 1,
 * about 0.45 s, and drops to 0 whenever on is false.
 */
using UnityEngine;

public class dogTouchDummy : MonoBehaviour {

    dogGameScript _theGame;

    public bool on;

    float _clock;
    float _fullScale = 3f;

	void Start () {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        if (name.Contains("2")) {
            _fullScale = 4f;
        }
        else if (name.Contains("Center")) {
            transform.localScale = Vector3.one * 0.75f / _fullScale;
        }
    }

    void FixedUpdate() {
        if (on) {
            if (_clock < 1f) {
                _clock += Time.deltaTime * 2.2f;
            }

            if (name.Contains("1")) {
                transform.localScale = Vector3.one * _theGame.theCurves.playerScaleIn.Evaluate(_clock) * _fullScale;
            }

            else if (name.Contains("2")) {
                transform.localScale = Vector3.one * _theGame.theCurves.basicFadeInOut.Evaluate(_clock) * _fullScale;
            }
        }
        else {
            _clock = 0f;
        }
    }

}
