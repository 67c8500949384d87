using UnityEngine;

public class CubeSelect : MonoBehaviour {

	// Object currrentlu selected
	private GameObject cube;
	
	#region Events Engistration
	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	// Unsubscribe fonction to EasyTouch event
	void OnDisable(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}
	#endregion
	
	void Start(){
		cube = null;
	}
	
	// Simple tap an object
	void On_SimpleTap( Gesture gesture){
		
		if (gesture.pickedObject != null){
			if ( gesture.pickedObject.name == "Cube"){
				// rest the color of the old cube
				ResetColor();
				
				// Change the color of the cube
				cube = gesture.pickedObject;
				cube.GetComponent<Renderer>().material.color = Color.red;
			}
		}
	}
	
	// Reset the color of the cube selected
	private void ResetColor(){
		if (cube !=null){
			// Colour channels are given in 0–255 and scaled to Unity's 0–1 range.
			cube.GetComponent<Renderer>().material.color = new Color( 60.0f/255, 143.0f/255, 201.0f/255);
		}
	}
}
