/*
 * Marks one finger: while enabled it listens for lifts and destroys its own object when the finger
 * given to InitTouch lifts.
 */
using UnityEngine;

public class FingerTouch : MonoBehaviour {

	private int fingerId;

	void OnEnable() {
		EasyTouch.On_TouchUp += On_TouchUp;
	}

	void OnDisable() {
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	public void InitTouch(int fingerIndex) {
		fingerId = fingerIndex;
	}

	void On_TouchUp(Gesture gesture) {
		if (gesture.fingerIndex == fingerId)
			Destroy(gameObject);
	}
}
