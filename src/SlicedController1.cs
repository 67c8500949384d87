/*
 * Awake records the local position of each child piece present at that moment. DefaultValues moves
 * those pieces back to where they were recorded.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlicedController1 : MonoBehaviour {

	private Dictionary<Transform, Vector3> startPositions = new Dictionary<Transform, Vector3>();

	void Awake() {
		foreach (Transform piece in transform)
			startPositions[piece] = piece.localPosition;
	}

	public void DefaultValues() {
		foreach (var start in startPositions)
			start.Key.localPosition = start.Value;
	}
}
