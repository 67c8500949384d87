using System;
using UnityEngine;

public static class SmoothRandom {

	// Sines of unrelated frequencies: smooth, with no plain pattern.
	public static Vector3 GetVector3(float speed) {
		double t = Time.time * speed;
		return new Vector3((float)Math.Sin(t * 1.3), (float)Math.Sin(t * 1.7 + 2), (float)Math.Sin(t * 2.3 + 4));
	}
}
