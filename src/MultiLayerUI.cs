/*
 * Toggle handlers that forward to EasyTouch settings: auto-select, auto-update of the picked
 * object, and whether layers 8, 9 and 10 can be picked in 3D.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour {
	
	public void SetAutoSelect( bool value){
		EasyTouch.SetEnableAutoSelect( value);
	}
	
	public void SetAutoUpdate( bool value){
		EasyTouch.SetAutoUpdatePickedObject( value);
	}
	
	public void Layer1( bool value){
		LayerMask lmask = EasyTouch.Get3DPickableLayer();
		if (value)
			lmask = lmask | (1 << 8); 
		else{
			// The two complements work out to mask & ~bit. For example, with layers 8 and 9 on,
			// mask 768 becomes 512 and the other layers stay unchanged.
			lmask = ~lmask;
			lmask = ~(lmask | (1 << 8));
		}
		
		EasyTouch.Set3DPickableLayer(lmask);  
	}
	
	public void Layer2( bool value){
		LayerMask lmask = EasyTouch.Get3DPickableLayer();
		if (value)
			lmask = lmask | (1 << 9); 
		else{
			lmask = ~lmask;
			lmask = ~(lmask |  (1 << 9));
		}
		
		EasyTouch.Set3DPickableLayer(lmask);  
	}
	
	public void Layer3( bool value){
		LayerMask lmask = EasyTouch.Get3DPickableLayer();
		if (value)
			lmask = lmask | (1 << 10); 
		else{
			lmask = ~lmask;
			lmask = ~(lmask |  (1 << 10));
		}
		
		EasyTouch.Set3DPickableLayer(lmask);  
	}
	
}
