/*
 * Marks the button pressed once its slider joint moves within 0.1 of its upper limit; isOn is
 * never reset here.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonScript : MonoBehaviour
{
    public SliderJoint2D slider;
    public bool isOn;

    public buttonScript()
    {
    }

    public virtual void FixedUpdate()
    {
        float jointTranslation = slider.jointTranslation;
        if (jointTranslation > (slider.limits.max - 0.1f))
        {
            isOn = true;
        }
    }

    public virtual void Main()
    {
    }
}
