/*
 * Sets brake to 1 on frames when the GUITexture is pressed and to 0 otherwise; on Android and
 * iPhone any touch over it counts, and on other platforms a held left mouse button does.
 */
using UnityEngine;

public class BrakeBt : MonoBehaviour
{

    public int brake;

    void Update()
    {
        Color col = guiTexture.color;
        col.a = 0.5f;
        guiTexture.color = col;
        // Brake is cleared every frame, so it drops back to 0 as soon as contact ends.
        brake = 0;
        if (Application.platform == RuntimePlatform.Android ||Application.platform == RuntimePlatform.IPhonePlayer){
            foreach (Touch myTouch in Input.touches){
                if (guiTexture.HitTest (myTouch.position)) {	//online mouse(or touch) test for mobile platforms 
					col = guiTexture.color;
					col.a = 0.25f;
					guiTexture.color = col;
					brake = 1;
				}						
			} 
        }else{
            if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
            {
                col = guiTexture.color;
                col.a = 0.25f;
                guiTexture.color = col;
                brake = 1;
            }
        }
    }
}
