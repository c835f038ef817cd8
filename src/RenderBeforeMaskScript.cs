/*
 * At start, puts every renderer here and below into render queue 2000.
 */
using UnityEngine;

public class RenderBeforeMaskScript : MonoBehaviour {


	
	
	void Start() {
	
		
		Component[] rends = GetComponentsInChildren (typeof(Renderer));
		
		foreach (Renderer rend in rends)
		{
			rend.material.renderQueue = 2000;
		}
		
	}
}
