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
			// 0..99 below 20 gives a 20% chance. ok makes the roll happen once. prefab must not be
			// empty.
			int hrandom = UnityEngine.Random.Range(0, 100);
			if (hrandom < 20)
			{
				int indexed = UnityEngine.Random.Range(0, prefab.Length);
				GameObject k = (GameObject)UnityEngine.Object.Instantiate(prefab[indexed]);
				k.transform.position = transform.position;
				k.transform.rotation = transform.rotation;
				k.transform.parent = transform;
			}
		}
	}
}; // class towprefab
