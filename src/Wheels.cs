using System;
using UnityEngine;

/// <summary>
/// One wheel of carMotor: its collider, the model that shows it, and what the wheel does.
/// </summary>
[Serializable]
public class Wheels
{
    public WheelCollider collider;
    public Transform wheelPref;
    public bool driveWheel;
    public bool steerWheel;
    public bool rearWheel;
    public float rotationValue;
}
