/*
 * Loads the scene whose name is passed to LoadExample.
 */
using UnityEngine;

public class LoadExamples : MonoBehaviour {

	public void LoadExample( string level){
		Application.LoadLevel( level);
	}
}
