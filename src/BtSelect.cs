/*
 * Level-select button found by raycast rather than by GUITexture, whose object name must be a
 * level number. A hit stores that number and the scene name Level<n> in GameManager, starts
 * ChargeScene and plays the SonClick sound. ChargeScene goes through the loading scene only when
 * the level's entry in GameManager.level is not 0.
 */
using UnityEngine;
using System.Collections;

public class BtSelect : MonoBehaviour
{
    public string myname;
    public AudioSource snd;
    // Use this for initialization
    void Start()
    {
        snd = GameObject.Find("SonClick").GetComponent<AudioSource>();//load the sound 
        myname = this.name;
    }

    // Update is called once per frame
    void Update()//same as the play BT, but launch a scene given by the text, not assisngned in inspector
    {

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){

            if (Input.touchCount > 0){

                // Only the first touch is tested, in its Began phase, with a ray of unlimited
                // length; the mouse path tests on button release with a ray 80 units long.
                if (Input.GetTouch(0).phase == TouchPhase.Began){
                    RaycastHit hit1;
                    Vector3 TouchPosition = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0);

                    Ray rayTouch = Camera.main.ScreenPointToRay (TouchPosition);

                    if (Physics.Raycast (rayTouch, out hit1, Mathf.Infinity) && hit1.collider.gameObject.name == myname) {
                        Debug.Log("Touch sur "+myname);
                        // int.Parse throws if the object name is not a plain integer.
                        GameManager.currentLevel = int.Parse(myname);//gives The current level in the gamemanager
                        GameManager.levelToLoad = "Level"+myname;
                        StartCoroutine(ChargeScene());
                        snd.Play();					
				    }
                }
            }
        }else{
            if (Input.GetMouseButtonUp(0)){
                RaycastHit hit;

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 80) && hit.collider.gameObject.name == myname){
                    Debug.Log("Click Souris sur " + myname);
                    GameManager.currentLevel = int.Parse(myname);//gives The current level in the gamemanager
                    GameManager.levelToLoad = "Level" + myname;
                    StartCoroutine(ChargeScene());
                    snd.Play();
                }
            }
        }
    }
    public IEnumerator ChargeScene(){
        int leveltogo = int.Parse(myname);
        // WaitForSeconds runs on scaled time, so time scale is set back to 1 first; at 0 the wait
        // below would never finish.
        Time.timeScale = 1;

        // Names start at 1, so level "1" reads index 0; an entry of 0 leaves the scene as it is.
        if (GameManager.level[leveltogo-1]== 0){
        }else{
            if (GameManager.levelToLoad == "Level1")
            {
                GameManager.levelToLoad = "helpScreen";
            }
            yield return new WaitForSeconds(.5f);
            Application.LoadLevel("loading");
        }
    }
}
