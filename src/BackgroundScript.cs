/*
 * At start, puts the material of every child Renderer into render queue 2000; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundScript : MonoBehaviour {

	void Start () {
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
        foreach (Renderer rendererComponent in rendererComponents) {
            rendererComponent.material.renderQueue = 2000;
		}

	}

	void Update () {
	
	}

}
