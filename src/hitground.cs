using System;
using UnityEngine;


[Serializable]
[ExecuteInEditMode()]
public class hitground : MonoBehaviour
{
	public bool ok;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
		if (ok == true)
		{
			RaycastHit hit;
			Vector3 rayOrigin = transform.position;
			// -Vector3.left points along +x.
			if (Physics.Raycast(rayOrigin, -Vector3.left, out hit))
			{
				// This places the object flush left of what it hit, e.g. a hit object centred at x 10
				// with widths 2 and 4 gives 7.
				float newX = hit.transform.position.x - ((gameObject.collider.bounds.size.x + hit.transform.collider.bounds.size.x) / 2);
				Vector3 pos = gameObject.transform.position;
				pos.x = newX;
				gameObject.transform.position = pos;
			}
		}
	}
}; // class hitground
