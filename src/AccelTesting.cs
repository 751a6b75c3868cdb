/*
 * Each physics step moves child "otherThing" to the accelerometer vector and turns child
 * "TheThing" toward it; pressing Space tilts this object about X from the reading's Y.
 */
using UnityEngine;

public class AccelTesting : MonoBehaviour {
    Transform thing;
    Transform otherThing;

    public Vector3 accel;
    public Vector3 otherThingPos;
    public float angle;

    // Use this for initialization
    void Start () {
        thing = transform.Find("TheThing");
        otherThing = transform.Find("otherThing");
    }

    void FixedUpdate()
    {
        otherThing.localPosition = Input.acceleration;
        thing.LookAt(otherThing.position);

        accel = Input.acceleration;
        otherThingPos = otherThing.position;

    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Y of -0.5 gives 45 degrees, -1 or lower gives 90, and any Y at or above 0 gives 0.
            angle = Mathf.Clamp(Input.acceleration.y, -1f, 0f) * -90f;
            transform.eulerAngles = new Vector3(angle, 0f, 0f);
        }

	}
}
