/*
 * Plays the hero's death trigger and mirrors the hero, with x scale -1 for Left and 1 otherwise.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public GameObject hero;

	public void KillHero(SpawnSide side) {
		hero.GetComponent<Animator>().SetTrigger("t_death");
		hero.transform.localScale = new Vector3(side == SpawnSide.Left ? -1 : 1, 1, 1);
	}
}
