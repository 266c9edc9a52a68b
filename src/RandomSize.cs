/*
 * While ok is false, Start scales the object uniformly by a random factor and shifts its z by its
 * x.
 */
using System;
using UnityEngine;


[Serializable]
[ExecuteInEditMode()]
public class RandomSize : MonoBehaviour
{
	public bool ok;
	
	public virtual void  Start()
	{
		if (! ok)
		{
			ok = true;
			int size = UnityEngine.Random.Range(- 25, 25);
			int hsize = UnityEngine.Random.Range(- 25, 25);
			int esize = UnityEngine.Random.Range(- 25, 25);
			float scale = UnityEngine.Random.Range(0.25f, 1.25f);
			// The factor lies between 0.25 and 1.25 of the absolute z scale, so a negative z scale
			// is dropped.
			scale = Mathf.Abs(gameObject.transform.localScale.z) * scale;
			gameObject.transform.localScale = new Vector3(scale, scale, scale);
			
			// For example, x 250 adds 2.5 to z.
			float newZ = gameObject.transform.position.z + (gameObject.transform.position.x / 100);
			Vector3 pos = gameObject.transform.position;
			pos.z = newZ;
			gameObject.transform.position = pos;
		}
	}
}; // class RandomSize
