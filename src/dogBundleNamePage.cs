/*
 * Keeps a bundle-name page up for fuse seconds, then starts level nextLevel, sets the page to
 * "off" and closes it; while the page is off the fuse is refilled to its Start value.
 */
using UnityEngine;

public class dogBundleNamePage : MonoBehaviour
{
    private dogGameScript _theGame;
    private dogUIPage _thePage;

    public float fuse;
    private float _fuseMax;

    public int nextLevel;

	// Use this for initialization
	void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _thePage = this.GetComponent<dogUIPage>();
        _fuseMax = fuse;

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (_thePage.pageOn)
        {
            if (fuse > 0)
            {
                fuse -= Time.deltaTime;
            }
            else
            {
                _theGame.levelManager.StartLevelX(nextLevel);
                _theGame.uiManager.currentPage = "off";
                // Closing the page makes the next frame refill the fuse, so the level starts once
                // per showing.
                _thePage.pageOn = false;
            }
        }
        else
        {
            fuse = _fuseMax;
        }
	}
}
