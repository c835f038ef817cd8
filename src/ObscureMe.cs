/*
 * Sets render queue 2002 on each child renderer's material; reading material gives each renderer
 * its own copy.
 */
using UnityEngine;

public class ObscureMe : MonoBehaviour 
{
	public void Start()
	{
		Component[] renderers = this.GetComponentsInChildren (typeof (Renderer));

		foreach (Renderer rendererComponent in renderers)
		{
			rendererComponent.material.renderQueue = 2002;
		}
	}
	
    public void  Update (){}
	
	public void  Main (){}
}
