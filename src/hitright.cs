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
		foreach (Transform childa in transform)
		{
			i++;
			float flag = (float)i / 100;
			// This runs every frame, also in the editor. z = -(x/2000 + i/10000), e.g. x 400,
			// third child gives -0.2003.
			float newZ = 0 - (childa.transform.localPosition.x / 2000 + flag / 100);
			Vector3 localPos = childa.transform.localPosition;
			localPos.z = newZ;
			childa.transform.localPosition = localPos;
		}
	}
}; // class hitright
