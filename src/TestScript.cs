/*
 * Builds a mirrored copy of a car at start. A clone at the origin and all its descendants are
 * flattened under a home parent. Each is then cloned again, mirrored across x = 0 under an away
 * parent, and the home set is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestScript : MonoBehaviour {

	public List<GameObject> goListLeft = new List<GameObject>();


	public List<GameObject> goListRight = new List<GameObject>();


	public GameObject car;

	/// <summary>
	/// Depth-first: each child is added before its own children, and the root itself is not added.
	/// </summary>
	private void buildChildList(List<GameObject> goList, Transform root) {
	 
	 foreach(Transform child in root) {
	  goList.Add(child.gameObject);
	  buildChildList(goList, child);
	  }
	}
	
	
	
	
	void Start() {

	
		GameObject parentHome = new GameObject();
		parentHome.name="3D GOAL-home";
	
		GameObject parentAway = new GameObject();
		parentAway.name="3D GOAL-away";
	
	
		GameObject TempCar = (GameObject)Instantiate(car);
		TempCar.name = TempCar.name.Replace("(Clone)", "");
		TempCar.transform.position = new Vector3(0,0,0);
	
	
		goListLeft.Add(TempCar);
		
		buildChildList(goListLeft, TempCar.transform);
	
	
	
		foreach(GameObject go in goListLeft) {
		 go.transform.parent = parentHome.transform;
		 
		 }
	
	
	
		GameObject go2;
	
		// Flattening first means each clone copies a single object, not a whole subtree.
		foreach(GameObject go1 in goListLeft) {
			go2 = (GameObject)Instantiate(go1);
			go2.name = go2.name.Replace("(Clone)", "");
			
			goListRight.Add(go2);
		
			// Yaw becomes 180 minus the original, e.g. 30 becomes 150, to match the negated x.
			go2.transform.eulerAngles = new Vector3(go1.transform.eulerAngles.x, go1.transform.eulerAngles.y*-1 + 180, go1.transform.eulerAngles.z);
			go2.transform.position = new Vector3(go1.transform.position.x*-1, go1.transform.position.y, go1.transform.position.z);
			go2.transform.parent = parentAway.transform;
		}
		
		parentHome.SetActive(false);

	}
}
