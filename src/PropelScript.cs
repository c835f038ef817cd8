/*
 * Cycles sprites back and forth, one visible at a time, switching once timeSpriteVisible seconds
 * have passed.
 */
using UnityEngine;

public class PropelScript : MonoBehaviour 
{
	public SpriteRenderer[] propelSprites;     
	
	public float timeSpriteVisible;
	public float timeStartTimeSpriteVisible;  
	
	public int counter;
	
	public int switcher;
	
	public void Start()
	{
		// Zero here replaces any inspector value, so the sprite changes on every frame in which
		// time has advanced.
		timeSpriteVisible = 0;
		counter = 0;
		switcher = 1;
		timeStartTimeSpriteVisible = Time.time;
		propelSprites[counter].enabled = true;
	}
	
	public void Update()
	{
		
		if((Time.time - timeStartTimeSpriteVisible) > timeSpriteVisible)
		{
			propelSprites[counter].enabled = false;
			
			if(switcher == 1)
			{
				counter++;
				
				// The cycle bounces: with three sprites the order is 0,1,2,1,0,1,2, and at least
				// two sprites are needed.
				if(counter > propelSprites.Length - 1)
				{
					switcher *= -1;
					counter = propelSprites.Length - 2;
				}
				propelSprites[counter].enabled = true;
				timeStartTimeSpriteVisible = Time.time;
			}
			else
			{
				counter--;
				
				if(counter < 0)
				{
					switcher *= -1;
					counter = 1;
				}
				propelSprites[counter].enabled = true;
				timeStartTimeSpriteVisible = Time.time;
			}  
		}
	}
	
	public void  Main (){}
}
