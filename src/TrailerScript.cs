/*
 * Trailer car: after the shared Awake it takes Id 27, hands its checking trigger's stay and exit
 * events to the lap time manager (stays with that Id) and keeps the front rim on the first wheel
 * each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TrailerScript : BaseCarScript
{
    public GameObject RimFrontWheel;

    public TrailerScript()
    {
    }

    public override void Awake()
    {
        base.Awake();
        base.Id = 27;
    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, base.Id);
    }

    public override void Update()
    {
        this.RimFrontWheel.transform.position = base.Wheels[0].transform.position;
    }
}
