/*
 * Pause-menu home button: a new touch or a mouse press on its GUITexture dims it, hides the pause
 * panel through the LevelManager found by name in Start, and calls unPauseAndRestart. That method
 * spawns the Show resource, clears LevelManager.gameStarted and loads Home through the loading
 * scene.
 */
using UnityEngine;

public class HomeBt : MonoBehaviour
{

    public LevelManager levelmanager;
    public bool ok;

    // Use this for initialization
    void Start()
    {
        levelmanager = GameObject.Find("LevelManager").GetComponent<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        Color col;
        foreach (Touch touch in Input.touches)
        {
            if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
            {
                col = guiTexture.color;
                col.a = .2f;
                guiTexture.color = col;
                levelmanager.hidePause();
                unPauseAndRestart();
            }
        }//fin foreach
        if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
        {
            col = guiTexture.color;
            col.a = .2f;
            guiTexture.color = col;
            levelmanager.hidePause();
            unPauseAndRestart();
        }
    }

    public void unPauseAndRestart(){
        // ok lets the load start only once, even when a touch and a mouse press land on the same
        // frame.
        if (!ok){
            ok = true;
            Instantiate (Resources.Load ("Show"), Vector3.zero, Quaternion.identity);
            LevelManager.gameStarted = false;
            GameManager.levelToLoad = "Home";
            Application.LoadLevel ("loading");
        }
    }
}
