/*
 * Puts the camera at the shared start position, then each frame aims it at the center and, while
 * orbitCameraY is set, circles around it.
 */
using UnityEngine;



public class OrbitCamera : MonoBehaviour {

	Vector3 startPos = Globals.cameraGPos;
	Vector3 centerPos = Globals.centerGPos;

	void Start ()
	{
		this.transform.position = startPos;
	}

	void Update ()
	{
		this.transform.LookAt(centerPos);

		if (Globals.orbitCameraY)
		{
			// Scaling by deltaTime gives 20 degrees per second about the world up axis, whatever
			// the frame rate.
			this.transform.RotateAround(centerPos, Vector3.up, Time.deltaTime * 20);		
		}

	}

}
