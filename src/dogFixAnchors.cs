/*
 * At Start, sets both anchors of this RectTransform to one point: left, middle or right on a top
 * or bottom line taken from the game's topEdge and the camera's orthographic size. Flags are
 * checked in order and the first true one wins; with none set the anchor stays at (0, 0).
 */
using UnityEngine;

public class dogFixAnchors : MonoBehaviour
{
    private dogGameScript _theGame;
    private RectTransform _rectTrans;

    private Vector2 _anchor;

    private float _top;
    private float _bottom;

    public bool topLeft;
    public bool topMid;
    public bool topRight;
    public bool bottomRight;
    public bool bottomMid;
    public bool bottomLeft;

	// Use this for initialization
	void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _rectTrans = this.GetComponent<RectTransform>();

        // Maps topEdge from world height to a 0 to 1 fraction: size 5 and topEdge 4 give (4 + 5) /
        // 10 = 0.9, so the bottom line is 0.1.
        _top = (_theGame.topEdge + _theGame.cam.orthographicSize) / (_theGame.cam.orthographicSize * 2);
        _bottom = 1 - _top;

        if (topLeft)
        {
            _anchor = new Vector2(0, _top);
        }
        else if (topMid)
        {
            _anchor = new Vector2(0.5f, _top);
        }
        else if (topRight)
        {
            _anchor = new Vector2(1, _top);
        }
        else if (bottomRight)
        {
            _anchor = new Vector2(1, _bottom);
        }
        else if (bottomMid)
        {
            _anchor = new Vector2(0.5f, _bottom);
        }
        else if (bottomLeft)
        {
            _anchor = new Vector2(0, _bottom);
        }

        _rectTrans.anchorMax= _anchor;
        _rectTrans.anchorMin= _anchor;
	}
}
