/*
 * Flashes a marker where a mouse or tap press begins: it jumps under the press, its scale follows
 * the shared sineWave curve plus one for about a third of a second, then it is parked 100 units
 * up.
 */
using UnityEngine;

public class dogATouch : MonoBehaviour
{
    private dogGameScript _theGame;
    private Camera _cam;

    private float _clock = 1;

	// Use this for initialization
	void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _cam = GameObject.Find("MainCam").GetComponent<Camera>();

        this.transform.position = Vector3.up * 100;
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            _clock = 0;
            // Depth 2 puts it two units in front of the camera.
            this.transform.position = _cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2));
        }
        
        if (_clock < 1)
        {
            _clock += Time.deltaTime * 3;
            this.transform.localScale = Vector3.one * (_theGame.theCurves.sineWave.Evaluate(_clock) + 1);
        }
        else
        {
            this.transform.position = Vector3.up * 100;
        }
	}
}
