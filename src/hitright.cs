/*
 * Every frame, also in the editor, sets each child's local z from its local x and order, so the
 * second child at x 400 gets -0.2002.
 */
using System;
using UnityEngine;


[Serializable]
[ExecuteInEditMode()]
public class hitright : MonoBehaviour
{
	public bool ok;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			i++;
			float zOffset = (float)i / 100;
			float newZ = 0 - (child.transform.localPosition.x / 2000 + zOffset / 100);
			Vector3 localPos = child.transform.localPosition;
			localPos.z = newZ;
			child.transform.localPosition = localPos;
		}
	}
}; // class hitright
