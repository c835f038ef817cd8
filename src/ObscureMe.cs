using UnityEngine;

public class ObscureMe : MonoBehaviour 
{
	public void Start()
	{
		Component[] rend = this.GetComponentsInChildren (typeof (Renderer));

		foreach (Renderer ua in rend)
		{
			// Render queue 2002 draws these just after the default geometry queue of 2000, so they
			// draw over earlier geometry.
			ua.material.renderQueue = 2002;
		}
	}
	
    public void  Update (){}
	
	public void  Main (){}
}
