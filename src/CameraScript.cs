/*
 * Moves the main camera after a target in LateUpdate. Its x eases toward the target plus
 * DistanceX, the main camera's orthographic size eases toward OrthographicSize, and y eases toward
 * the target plus DistanceY. The y movement is held under a ceiling picked from the active car's
 * Id and LapTimeManager's world and level numbers. SetCamera supplies the target and offsets, and
 * InitCamera snaps x to a car. Shake switches LateUpdate from following to a short random jitter,
 * which ends by restoring the saved position and calling the touch manager's LoadFailDlg.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;
	public GameObject Target;
	public float OrthographicSize;
	public float DistanceX;
	public float DistanceY;
	public float xDistanceDamping;
	public float heightDamping;
	public bool CameraIsShaking = false;
	public float ShakeTime = 0.0f;
	public float ShakeAmount = 0.0f;
	public float DecreaseFactor = 0.0f;
	public Vector3 OriginalPos;

	public virtual void Awake()
	{
		// GameObject.Find returns null when no object has that name, so a scene without a
		// "LapTimeManager" object throws here.
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	public virtual void Start()
	{
		// Start overwrites any inspector value for the two damping factors.
		xDistanceDamping = 2.5f;
		heightDamping = 1.5f;
	}

	public virtual void LateUpdate()
	{
		// Unity's bool conversion is false for a missing or destroyed object, so the camera stops
		// moving once its target is gone.
		if (Target)
		{
			if (!CameraIsShaking)
			{
				float currentX = transform.position.x;
				float targetX = Target.transform.position.x + DistanceX;
				// Lerp with t = damping * deltaTime closes a share of the gap each frame; for
				// example, 2.5 * 0.02 = 0.05 moves the camera 5% of the way to targetX.
				currentX = Mathf.Lerp(currentX, targetX, xDistanceDamping * Time.deltaTime);
				Vector3 xPosition = transform.position;
				xPosition.x = currentX;
				transform.position = xPosition;
				// Camera.main is resized here, not this object's own camera component.
				float currentSize = Camera.main.orthographicSize;
				float targetSize = OrthographicSize;
				currentSize = Mathf.Lerp(currentSize, targetSize, heightDamping * Time.deltaTime);
				Camera.main.orthographicSize = currentSize;
				float currentY = transform.position.y;
				float targetY = Target.transform.position.y + DistanceY;
				
				// The active car script is read every frame, so LapTimeManager must have one set
				// while a target exists. Cars with Id 3 or 16 get a per-world and per-level
				// ceiling, and all other cars use 8.
				if (LapTimeManager.CurrentlyActiveAndInputEnabledCarScript.Id == 3 ||
					LapTimeManager.CurrentlyActiveAndInputEnabledCarScript.Id == 16)
				{
					if (LapTimeManager.WorldNumber == 1)
					{
						if (LapTimeManager.LevelNumber == 11)
						{
							// The ceiling tests the camera's own y, not the target's. Only when
							// the camera is already above 5 is targetY pulled down to 5; at or
							// below 5 it still eases toward the target, so the cap works as a soft
							// ceiling.
							if (!(transform.position.y <= 5))
							{
								targetY = 5;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 2)
					{
						if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 3)
					{
						if (LapTimeManager.LevelNumber == 10)
						{
							if (!(transform.position.y <= 9))
							{
								targetY = 9;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 4)
					{
						if (LapTimeManager.LevelNumber == 5)
						{
							if (!(transform.position.y <= 7))
							{
								targetY = 7;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 5)
					{
						if (LapTimeManager.LevelNumber == 5)
						{
							if (!(transform.position.y <= 11))
							{
								targetY = 11;
							}
						}
						else if (LapTimeManager.LevelNumber == 9)
						{
							if (!(transform.position.y <= 11))
							{
								targetY = 11;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 6)
					{
						if (LapTimeManager.LevelNumber == 5)
						{
							if (!(transform.position.y <= 4.5f))
							{
								targetY = 4.5f;
							}
						}
						else if (LapTimeManager.LevelNumber == 12)
						{
							if (!(transform.position.y <= 4.5f))
							{
								targetY = 4.5f;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 7)
					{
						if (LapTimeManager.LevelNumber == 4)
						{
							if (!(transform.position.y <= 6.5f))
							{
								targetY = 6.5f;
							}
						}
						else if (LapTimeManager.LevelNumber == 6)
						{
							if (!(transform.position.y <= 6))
							{
								targetY = 6;
							}
						}
						else if (LapTimeManager.LevelNumber == 9)
						{
							if (!(transform.position.y <= 4))
							{
								targetY = 4;
							}
						}
						else if (LapTimeManager.LevelNumber == 11)
						{
							if (!(transform.position.y <= 4))
							{
								targetY = 4;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 8)
					{
						if (LapTimeManager.LevelNumber == 7)
						{
							if (!(transform.position.y <= 4.5f))
							{
								targetY = 4.5f;
							}
						}
						else if (LapTimeManager.LevelNumber == 11)
						{
							if (!(transform.position.y <= 3))
							{
								targetY = 3;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (LapTimeManager.WorldNumber == 9)
					{
						if (LapTimeManager.LevelNumber == 10)
						{
							if (!(transform.position.y <= 14))
							{
								targetY = 14;
							}
						}
						else if (!(transform.position.y <= 8))
						{
							targetY = 8;
						}
					}
					else if (!(transform.position.y <= 8))
					{
						targetY = 8;
					}
				}
				else if (!(transform.position.y <= 8))
				{
					targetY = 8;
				}

				// This case runs after the ceilings and replaces them. With both camera and target
				// at or below 14, the camera eases to y 14; otherwise it tracks the target's y
				// with no DistanceY offset.
				if (LapTimeManager.CurrentlyActiveAndInputEnabledCarScript.Id == 26 && LapTimeManager.WorldNumber == 7 && LapTimeManager.LevelNumber == 2)
				{
					if (!(transform.position.y > 14) && !(Target.transform.position.y > 14))
					{
						targetY = 14;
					}
					else
					{
						targetY = Target.transform.position.y;
					}
				}

				currentY = Mathf.Lerp(currentY, targetY, heightDamping * Time.deltaTime);
				Vector3 yPosition = transform.position;
				yPosition.y = currentY;
				transform.position = yPosition;
			}
			else
			{
				if (!(ShakeTime <= 0))
				{
					// Each frame adds a fresh random offset to the already shaken position, so the
					// jitter wanders rather than centring on OriginalPos.
					transform.localPosition += UnityEngine.Random.insideUnitSphere * ShakeAmount;
					// OriginalPos is the position Shake saved; reassigning its z keeps the offset's z
					// part from moving the camera in depth.
					Vector3 shakenPosition = transform.localPosition;
					shakenPosition.z = OriginalPos.z;
					transform.localPosition = shakenPosition;
					// With Shake's values the timer falls by 0.5 per second from 0.3, so the
					// jitter lasts about 0.6 seconds.
					ShakeTime -= Time.deltaTime * DecreaseFactor;
				}
				else
				{
					// The camera goes back to where it was before the shake.
					ShakeTime = 0;
					transform.localPosition = OriginalPos;
					LapTimeManager.TouchManager.LoadFailDlg();
				}
			}
		}
	}

	public virtual void Shake()
	{
		CameraIsShaking = true;
		ShakeTime = 0.3f;
		ShakeAmount = 0.5f;
		DecreaseFactor = 0.5f;
		// OriginalPos is saved here so LateUpdate can put the camera back after the jitter.
		OriginalPos = transform.localPosition;
	}

	public virtual void SetCamera(GameObject target, float size, float distX, float distY)
	{
		// These values are read on the next LateUpdate and take effect gradually through the
		// damping.
		Target = target;
		OrthographicSize = size;
		DistanceX = distX;
		DistanceY = distY;
	}

	public virtual void InitCamera(GameObject car)
	{
		// Snaps x straight to the car with no DistanceX offset and no easing; y is left to
		// LateUpdate.
		Vector3 position = transform.position;
		position.x = car.transform.position.x;
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
