/*
 * A coroutine started in Start waits interval seconds, then activates the first inactive opponent
 * distance units out. Sides alternate, left first, and the x scale flips to match before OnSpawned
 * is called. With no opponent free it just waits again, and CancelSpawing stops the loop.
 */
using UnityEngine;
using System.Linq;
using System.Collections;

public class OpponentsSpawner : MonoBehaviour {

	public OpponentController[] opponents;
	public float interval = 1, distance = 10;
	private bool left;

	void Start() {
		StartCoroutine(Spawn());
	}

	IEnumerator Spawn() {
		while (true) {
			yield return new WaitForSeconds(interval);
			var opponent = opponents.FirstOrDefault(o => !o.gameObject.activeSelf);
			if (opponent == null)
				continue;
			left = !left;
			float x = left ? -1 : 1;
			opponent.transform.localPosition = new Vector3(x * distance, 0, 0);
			opponent.transform.localScale = new Vector3(x, 1, 1);
			opponent.gameObject.SetActive(true);
			opponent.OnSpawned();
		}
	}

	public void CancelSpawing() {
		StopAllCoroutines();
	}
}
