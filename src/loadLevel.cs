/*
 * Waits five seconds after starting, then loads scene index 1.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class loadLevel : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(5f);
		Application.LoadLevel(1);
	}
	
	public virtual void  Update()
	{
	}
}; // class loadLevel
