/*
 * Rating button that reacts to touches only: a new touch on its GUITexture dims it and opens a
 * fixed web address with Application.OpenURL, and hasclicked stops any later touch from opening it
 * again.
 */
using UnityEngine;

public class RateBT : MonoBehaviour
{
    public bool hasclicked;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Color col = guiTexture.color;
        col.a = 1;
        guiTexture.color = col;
        foreach (Touch touch in Input.touches){
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began){
                col = guiTexture.color;
                col.a = .2f;
                guiTexture.color = col;
                if (!hasclicked){
                    hasclicked = true;
                    Application.OpenURL("http://www.game-studio.example/");
                }		
            }
        }
    }
}
