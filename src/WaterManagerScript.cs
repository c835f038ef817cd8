/*
 * Holds the water's Animator for the scene; it runs no per-frame logic of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class WaterManagerScript : MonoBehaviour
{
    public Animator Water;

    public WaterManagerScript()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
