/*
 * Serializable path data: node positions, duration, display color and radius, and a looping flag.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraPath
{
    public Vector3[] nodes;
    public float pathDuration;
    public Color pathColor;
    public float nodeRadius;
    public bool displayPath;
    public bool loopPath;
}
