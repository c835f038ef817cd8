using UnityEngine;


public class SmoothFollow2D : MonoBehaviour {

	public Transform target;
	
	public float distance;

	void LateUpdate() {
		
		//note! we only need to arrange the Z position (since 2d) in the facing direction. so we substract
		transform.position = target.position - (transform.forward * distance);
		
		  
	}
}
