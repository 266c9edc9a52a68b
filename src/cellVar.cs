/*
 * Pairs an index with a position vector and a normal vector.
 */
using System;
using UnityEngine;


[Serializable]
public class cellVar {
	public int index;
	public Vector3 vert;
	public Vector3 norm;
}
