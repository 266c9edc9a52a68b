/*
 * Next-level button: a held mouse press or a newly begun touch over its GUITexture dims it and
 * calls ChargeScene, which advances GameManager.currentLevel and loads the new level through the
 * loading scene.
 */
using UnityEngine;

public class Bt_Continue : MonoBehaviour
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
        col.a=1;
        guiTexture.color = col;
        if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition)){
            col = guiTexture.color;
            col.a=.1f;
            guiTexture.color = col;
            ChargeScene();
        }
        foreach (Touch touch in Input.touches){
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
            {
                col = guiTexture.color;
                col.a=.1f;
                guiTexture.color = col;
                ChargeScene();
            }
        }
    }
    public void ChargeScene(){
        string SceneToLoad="";
        // hasclicked lets the advance happen once; without it a held mouse button would add one
        // level per frame.
        if(!hasclicked){
            hasclicked=true;
            GameManager.currentLevel =GameManager.currentLevel+1;
            // Advancing past the last level, as from 30 to 31, loads EndGame; going from 5 to 6
            // loads Level6.
            if (GameManager.currentLevel == 31){
                SceneToLoad = "EndGame";
            }else{
                SceneToLoad = "Level"+GameManager.currentLevel;
                Debug.Log("Je charge le level " + GameManager.currentLevel);
            }
            Time.timeScale = 1;
            GameManager.levelToLoad = SceneToLoad;
            Application.LoadLevel("loading");
        }
    }
}
