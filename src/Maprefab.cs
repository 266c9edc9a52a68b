/*
 * Scatters random prefabs along the ground in the editor: whenever ok is cleared, it deletes every
 * child, then casts rays down at points stepping further along negative x and drops a clone at
 * each hit, parented under this object.
 */
using System;
using UnityEngine;


[Serializable]
[ExecuteInEditMode()]
public class Maprefab : MonoBehaviour
{
	public bool ok;
	public GameObject spline;
	public GameObject[] prefab;
	public int count = 10;
	private int posx = -10;
	public bool brotation;
	public int dis;
	public Vector2 range;
	
	public virtual void  Update()
	{
		if (! ok)
		{
			ok = true;
			// Counting down keeps child indices valid while children are destroyed.
			for (int c = transform.childCount - 1; c >= 0; c--)
			{
				DestroyImmediate(transform.GetChild(c).gameObject);
			}
			int i = 1;
			// Starting at 1 means a count of 10 yields at most 9 rays.
			for (; i < count; ) 
			{
				float zOffset = (float)i / 100;
				RaycastHit hit;
				Vector3 rayOrigin = transform.position;
				// Each step multiplies i by a fresh random spacing, so i 3 with spacing 2 puts the
				// ray 6 units left.
				rayOrigin.x = rayOrigin.x - i * UnityEngine.Random.Range(range.x, range.y);
				rayOrigin.y = 5000;
				if (Physics.Raycast(rayOrigin, -Vector3.up, out hit))
				{
					float size = UnityEngine.Random.Range(1.1f, 2.9f);
					int prefabIndex = UnityEngine.Random.Range(0, prefab.Length);
					GameObject clone = (GameObject)UnityEngine.Object.Instantiate(prefab[prefabIndex]);
					
					clone.transform.position = hit.point;
					if (brotation == true)
					{
						clone.transform.localScale = new Vector3(size, size, size);
						clone.transform.rotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
						// The clone has no parent yet, so local equals world position; i 3 lowers
						// z by 0.03, and size 2.1 later sinks y by 1.1.
						float newZ = clone.transform.localPosition.z - zOffset;
						Vector3 localPos = clone.transform.localPosition;
						localPos.z = newZ;
						clone.transform.localPosition = localPos;			
						float newY = clone.transform.localPosition.y - (0.5f + (size / 3.5f));
						Vector3 pos = clone.transform.localPosition;
	                 pos.y = newY;
	                 clone.transform.localPosition = pos;
					}
					else
					{
						float newY = clone.transform.position.y + dis;
	                 Vector3 pos = clone.transform.position;
	                 pos.y = newY;
	                 clone.transform.position = pos;
					}
					clone.transform.parent = gameObject.transform;
				}
				i++;
			}
		}
	}
}; // class Maprefab
