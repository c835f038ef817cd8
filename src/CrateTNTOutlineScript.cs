/*
 * Works only when LevelNumber is 11, in any world, and marks whether an item sits inside this
 * trigger outline. The trigger callbacks find the touching object in the item's ListOfColliders
 * and set the matching entry in ListOfTriggerBooleans to true on stay and false on exit. Each
 * Update asks LapTimeManager whether every entry is true, then sets the item's IsInside and shows
 * either the green or the original sprite. The two lists must stay parallel, with boolean i
 * belonging to collider i.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CrateTNTOutlineScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;
	public BaseItemScript CorrespondingItemScript;
	private SpriteRenderer SpriteRendererForItem;
	public Sprite SpriteGreen;
	public Sprite SpriteOriginal;

	public virtual void Awake()
	{
		this.LapTimeManager = (LapTimeManagerScript) GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		this.SpriteRendererForItem = (SpriteRenderer) this.GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		if (this.LapTimeManager.LevelNumber == 11)
		{
			GameObject colliderObject;
			// The UnityScript list is walked through runtime services, and each element is
			// converted to GameObject when needed.
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.CorrespondingItemScript.ListOfColliders);
			while (enumerator.MoveNext())
			{
				object element = enumerator.Current;
				if (!(element is GameObject))
				{
					element = RuntimeServices.Coerce(element, typeof(GameObject));
				}
				colliderObject = (GameObject) element;
				if (other.gameObject == colliderObject)
				{
					// IndexOf returns the first match, so if a collider appears twice, only the
					// first position is ever set.
					this.CorrespondingItemScript.ListOfTriggerBooleans[this.CorrespondingItemScript.ListOfColliders.IndexOf(colliderObject)] = true;
					UnityRuntimeServices.Update(enumerator, colliderObject);
				}
			}
		}
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		if (this.LapTimeManager.LevelNumber == 11)
		{
			GameObject colliderObject;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.CorrespondingItemScript.ListOfColliders);
			while (enumerator.MoveNext())
			{
				object element = enumerator.Current;
				if (!(element is GameObject))
				{
					element = RuntimeServices.Coerce(element, typeof(GameObject));
				}
				colliderObject = (GameObject) element;
				if (other.gameObject == colliderObject)
				{
					// An exit by one listed collider is enough to make the item count as outside
					// in the next Update.
					this.CorrespondingItemScript.ListOfTriggerBooleans[this.CorrespondingItemScript.ListOfColliders.IndexOf(colliderObject)] = false;
					UnityRuntimeServices.Update(enumerator, colliderObject);
				}
			}
		}
	}

	public virtual void Update()
	{
		if (this.LapTimeManager.LevelNumber == 11)
		{
			Color color;
			if (this.LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(this.CorrespondingItemScript.ListOfTriggerBooleans))
			{
				this.CorrespondingItemScript.IsInside = true;
				this.SpriteRendererForItem.sprite = this.SpriteGreen;
				color = this.SpriteRendererForItem.color;
				// Both sprites are drawn at half opacity.
				color.a = 0.5f;
				this.SpriteRendererForItem.color = color;
			}
			else
			{
				this.CorrespondingItemScript.IsInside = false;
				this.SpriteRendererForItem.sprite = this.SpriteOriginal;
				color = this.SpriteRendererForItem.color;
				color.a = 0.5f;
				this.SpriteRendererForItem.color = color;
			}
		}
	}
}
