/*
 * Reloads the current scene once 2D collision contact has lasted TimeToGameOver seconds, counted
 * by adding Time.deltaTime on each OnCollisionStay2D call.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckForGameOver2D : MonoBehaviour
{
	public	float	TimeToGameOver;
	public	float	CollisionDuration;
	public	bool	IsGameOver;

	public CheckForGameOver2D()
	{
		TimeToGameOver = 5f;
	}

	public virtual void OnCollisionStay2D(Collision2D collision)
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
