/*
 * An item whose overrides leave Start and Update doing nothing.
 */
using UnityEngine;

public class LogSmallScript : BaseItemScript
{
	public override void Start()
	{
		
	}
	
	public override void Update()
	{
		
	}
}
