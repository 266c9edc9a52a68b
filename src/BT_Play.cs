/*
 * Scene-launch button drawn as a GUITexture: it is set back to full opacity every frame, and a
 * held mouse button or a newly begun touch over it dims it and calls ChargeScene. ChargeScene
 * resets time scale, plays the click, stores SceneToLoad in GameManager.levelToLoad and opens the
 * scene named loading.
 */
using UnityEngine;

public class BT_Play : MonoBehaviour
{
    public string SceneToLoad;
    public AudioSource ClickSound;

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
        // GetMouseButton stays true on every frame the button is held, so a held click calls
        // ChargeScene again each frame, while a touch counts only in its Began phase.
        if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
        {
            col = guiTexture.color;
            col.a = .1f;
            guiTexture.color = col;
            ChargeScene(SceneToLoad);
        }
        foreach (Touch touch in Input.touches)
        {
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
            {
                col = guiTexture.color;
                col.a = .1f;
                guiTexture.color = col;
                ChargeScene(SceneToLoad);
            }
        }
    }	
    void ChargeScene(string levelToLoad){
        Debug.Log("Chargement sCENE "+SceneToLoad);
        Time.timeScale = 1;
        ClickSound.Play();
        GameManager.levelToLoad = SceneToLoad;
        Application.LoadLevel("loading");
    }
}
