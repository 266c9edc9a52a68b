/*
 * Dims its GUI texture while pressed and, on a touch beginning over it, opens an external web
 * page, with a one-second lockout against repeats.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class openjogaloca : MonoBehaviour
{
	private bool hasClicked;
	
	public virtual IEnumerator wait()
	{
		yield return new WaitForSeconds(1f);
		hasClicked = false;
	}
	
	public virtual void  Update()
	{
		// Alpha returns to full each frame, so the dimming shows only while pressed.
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 1f);
		int n = 0;
		Touch[] tc = Input.touches;
		while (n < tc.Length)
		{
			Touch t = tc[n];
			if (guiTexture.HitTest (t.position) && t.phase == TouchPhase.Began)
			{
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.2f);
				if (!hasClicked)
				{
					hasClicked = true;
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
					// wait clears hasClicked after one second, so touches before then open
					// nothing.
					StartCoroutine(wait());
				}
			}
			n++;
		}
		// The mouse path dims further and sets the lockout but opens no page.
		if ((Input.GetMouseButton(0)) && (guiTexture.HitTest (Input.mousePosition)))
		{
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.1f);
			if (!hasClicked)
			{
				hasClicked = true;
				StartCoroutine(wait());
			}
		}
	}
}; // class openjogaloca
