/*
 * Steps the camera between x positions listed in camPos: switchTo moves cpos one step, hides the
 * button group and tweens the camera there, and the tween's completion calls reshowBT.
 */
using System;
using UnityEngine;


[Serializable]
public class ScreenCamSwitcher : MonoBehaviour
{
	public Camera cam; 
	
	public bool canSwitch;
	public GameObject Bts;
	public float[] camPos;
	public int cpos;
	public GameObject leftbt;
	public GameObject rightbt; 
	
	public virtual void  Start()
	{
		reshowBT();
	}
	
	public virtual void  switchTo( string  direction  )
	{
		Debug.Log("switchTo "+direction);
		if (direction == "left")
		{
			if (cpos > 0)
			{ 
				cpos--;
			}
		}
		else
		{
			// Any direction other than "left" moves forward, and cpos stays within the array.
			if (cpos < camPos.Length - 1)
			{
				cpos++;
			}
		}
		Bts.gameObject.SetActive(false);
		// The target is absolute, with y and z at 0.
		var camTween = new Holoville.HOTween.TweenParms().
			OnComplete(this.reshowBT).
			Prop("position", new Vector3(camPos[cpos], 0, 0), false).
			Ease(Holoville.HOTween.EaseType.EaseInOutCubic).
			Delay(0.1f);
		Holoville.HOTween.HOTween.To(cam.transform, 1f, camTween);
	}
	
	public virtual void  reshowBT()
	{
		leftbt.gameObject.SetActive(true);
		rightbt.gameObject.SetActive(true);
		
		// rightbt hides at the first index and leftbt at the last.
		if (cpos == 0) { rightbt.gameObject.SetActive(false); }
		if (cpos == camPos.Length - 1) { leftbt.gameObject.SetActive(false); }
		
		Bts.gameObject.SetActive(true);
	}
}; // class ScreenCamSwitcher
