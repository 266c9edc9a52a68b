/*
 * Camera-switch button: pressing its GUITexture dims it and calls switchTo on camScript with the
 * direction string set in the inspector.
 */
using UnityEngine;

public class BtCamPan : MonoBehaviour
{
    public string direction;
    public ScreenCamSwitcher camScript;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Color col = guiTexture.color;
        col.a = 0.5f;
        guiTexture.color = col;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
            // On mobile a touch in any phase counts, so switchTo is called on every frame the
            // finger stays on the button.
            foreach (Touch myTouch in Input.touches){
                if (guiTexture.HitTest(myTouch.position)){
                    col = guiTexture.color;
                    col.a = .2f;
                    guiTexture.color = col;
                    camScript.switchTo(direction);
                }
            }
        }else{
            // On desktop only the frame of the press triggers a switch.
            if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)){
                col = guiTexture.color;
                col.a = .2f;
                guiTexture.color = col;
                camScript.switchTo(direction);
            }
        }
    }
}
