/*
 * Lowers the barrier once the linked button's isOn is set: each physics step moves it down by
 * fixedDeltaTime, one unit per second, until its local y is no longer above -3.2.
 */
using System;
using UnityEngine;

[Serializable]
public class W8L5BarrierScript : MonoBehaviour
{
    public buttonScript triggerScript;
    public Transform barrier;

    public W8L5BarrierScript()
    {
    }

    public virtual void FixedUpdate()
    {
        if (triggerScript.isOn)
        {
            if (barrier.localPosition.y > -3.2f)
            {
                Vector3 localPosition = barrier.localPosition;
                localPosition.y = barrier.localPosition.y - Time.fixedDeltaTime;
                barrier.localPosition = localPosition;
            }
        }
    }

    public virtual void Main()
    {
    }
}
