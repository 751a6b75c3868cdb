/*
 * Startup scene step: puts the BlackOut object at z -9.5, caps the frame rate at 60 and loads
 * "MainLev" shortly after starting.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class dogOrientationScreen : MonoBehaviour {

	Transform blackOut;
	Renderer blackOutRend;

	int frameCounter;

	public AnimationCurve basicCurve;

	bool delay = true;
	float alpha = 1f;

	float clock = 1f;

	void Start () {

		blackOut = GameObject.Find("BlackOut").transform;
		blackOutRend = blackOut.GetComponent<Renderer>();

		blackOut.position = Vector3.forward * -9.5f;

		if (Input.acceleration.x < 0.1f && 
			Input.acceleration.x > -0.1f && 
			Input.acceleration.y < -0.1f) {

			delay = false;
		}

		Application.targetFrameRate = 60;
	}

	void Update () {

		// clock starts at 1, so it drops below 0.7 and the scene load begins about 0.3 seconds in.
		clock -= Time.deltaTime;

		if (clock < 0.7f) {

			SceneManager.LoadScene("MainLev");
		}
	}
}
