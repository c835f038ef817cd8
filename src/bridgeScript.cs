/*
 * Starts the slider joint's motor once the linked button reports isOn; nothing here turns it off
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class bridgeScript : MonoBehaviour
{
    public SliderJoint2D slider;
    public buttonScript triggerScript;

    public bridgeScript()
    {
    }

    public virtual void FixedUpdate()
    {
        if (triggerScript.isOn)
        {
            slider.useMotor = true;
        }
    }

    public virtual void Main()
    {
    }
}
