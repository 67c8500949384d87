/*
 * Awake publishes the instance statically, and CameraOnStart moves the camera back to
 * startPosition.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public static CameraController instance;
	public Vector3 startPosition;

	void Awake() {
		instance = this;
	}

	public void CameraOnStart() {
		transform.position = startPosition;
	}
}
