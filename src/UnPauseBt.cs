/*
 * Calls hidePause on the LevelManager found by name at start, on a touch beginning over its GUI
 * texture on Android or while the left mouse is held over it elsewhere.
 */
using System;
using UnityEngine;


[Serializable]
public class UnPauseBt : MonoBehaviour
{
	public AudioSource ClickSound; 
	
	public LevelManager levelmanager; 
	
	public virtual void  Start()
	{
		levelmanager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
	}
	
	public virtual void  Update()
	{
		if ((Application.platform == RuntimePlatform.Android))
		{
			int n = 0;
			Touch[] tc = Input.touches;
			while (n < tc.Length)
			{
				Touch t = tc[n];
				if (guiTexture.HitTest (t.position) && t.phase == TouchPhase.Began)
				{
					levelmanager.hidePause();
				}
				n++;
			}
		}
		else
		{
			// This fires on every frame the button is held.
			if ((Input.GetMouseButton(0)) && (guiTexture.HitTest (Input.mousePosition)))
			{
				levelmanager.hidePause();
			}
		}
	}
}; // class UnPauseBt
