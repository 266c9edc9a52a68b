/*
 * While ok is false, Start has a 20 percent chance to spawn one random prefab at this object's
 * position and rotation, as its child.
 */
using System;
using UnityEngine;


[Serializable]
[ExecuteInEditMode()]
public class towprefab : MonoBehaviour
{
	public bool ok;
	public GameObject spline;
	public GameObject[] prefab;
	public int count = 10;
	private int posx = -10;
	
	public virtual void  Start()
	{
		if (! ok)
		{
			ok = true;
			// The integer range excludes 100, so 20 of the 100 values pass.
			int chance = UnityEngine.Random.Range(0, 100);
			if (chance < 20)
			{
				int prefabIndex = UnityEngine.Random.Range(0, prefab.Length);
				GameObject clone = (GameObject)UnityEngine.Object.Instantiate(prefab[prefabIndex]);
				clone.transform.position = transform.position;
				clone.transform.rotation = transform.rotation;
				clone.transform.parent = transform;
			}
		}
	}
}; // class towprefab
