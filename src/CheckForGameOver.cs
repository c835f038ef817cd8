/*
 * Reloads the current scene once collision contact has lasted TimeToGameOver seconds, counted by
 * adding Time.deltaTime on each OnCollisionStay call.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckForGameOver : MonoBehaviour
{
	public	float	TimeToGameOver;
	public	float	CollisionDuration;
	public	bool	IsGameOver;

	public CheckForGameOver()
	{
		TimeToGameOver = 5f;
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		CollisionDuration += Time.deltaTime;
		if (!(CollisionDuration < TimeToGameOver))
		{
			Application.LoadLevel(Application.loadedLevel);
			IsGameOver = true;
			Debug.Log("GameOver!");
		}
	}
}
