using UnityEngine;

public class MutliFingersScreenTouch : MonoBehaviour {
	
	#region Members	
	public GameObject touchGameObject;// the object displayed on the touch
	#endregion
	
	#region Events Engistration
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
	}
	
	// Unsubscribe fonction to EasyTouch event
	void OnDisable(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}
	#endregion
	
	// Touch event
	void On_TouchStart(Gesture gesture){
		if (gesture.pickedObject == null){
			
			// The point lies 5 units from the camera along the touch ray.
			Vector3 pos = gesture.GetTouchToWorldPoint(5.0f); // get 3D position of touch      
			//Instantiate
			(Instantiate( touchGameObject, pos, Quaternion.identity) as GameObject).GetComponent<FingerTouch>().InitTouch(gesture.fingerIndex);
		}
	}
    
        
}
