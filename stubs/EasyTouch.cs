// Small working replacement of EasyTouch: a host reports fingers and what the engine's ray hits.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Gesture {
	public int fingerIndex;
	public Vector3 position;
	public GameObject pickedObject;

	// A screen point is taken as an offset from the camera.
	public Vector3 GetTouchToWorldPoint(float z) => Camera.main.transform.position + new Vector3(position.x, position.y, z);
}

public static class EasyTouch {
	public static event Action<Gesture> On_TouchStart, On_TouchUp, On_SimpleTap;
	static bool autoSelect = true, autoUpdate;
	static LayerMask pickableLayers = -1;
	static Dictionary<int, Gesture> fingers = new();

	public static void SetEnableAutoSelect(bool value) => autoSelect = value;
	public static void SetAutoUpdatePickedObject(bool value) => autoUpdate = value;
	public static LayerMask Get3DPickableLayer() => pickableLayers;
	public static void Set3DPickableLayer(LayerMask mask) => pickableLayers = mask;

	// Every lift is a tap: the host plays no long presses.
	public static void Finger(int finger, bool down, Vector3 position, GameObject hit) {
		var g = down ? fingers[finger] = new Gesture { fingerIndex = finger } : fingers[finger];
		g.position = position;
		if (down || autoUpdate) g.pickedObject = autoSelect && hit != null && (pickableLayers & 1 << hit.layer) != 0 ? hit : null;
		if (down) { On_TouchStart?.Invoke(g); return; }
		fingers.Remove(finger);
		On_TouchUp?.Invoke(g);
		On_SimpleTap?.Invoke(g);
	}
}
