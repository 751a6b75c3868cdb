/*
 * Pops a star into view: Awake and Start leave it at zero scale and hidden, then LateUpdate shows
 * it and grows it along the starScaleIn curve over about half a second, because the clock runs at
 * twice real time. ResetStar restores that hidden state and disables the component, which stops
 * LateUpdate until it is enabled again.
 */
using UnityEngine;

public class dogScoreStar : MonoBehaviour {

    dogGameScript _theGame;
    Renderer _rend;
    float _clock;

    void Awake() {
        transform.localScale = Vector3.zero;
    }

    void Start () {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _rend = GetComponent<Renderer>();
        _rend.enabled = false;
        _clock = 0f;
	}

    void LateUpdate() {
        if (!_rend.enabled) {
            _rend.enabled = true;
        }
        if (_clock < 1f) {
            _clock += Time.deltaTime * 2f;
            transform.localScale = Vector3.one * _theGame.theCurves.starScaleIn.Evaluate(_clock);
        }

    }

    public void ResetStar() {
        _rend.enabled = false;
        transform.localScale = Vector3.zero;
        _clock = 0f;
        enabled = false;
    }
}
