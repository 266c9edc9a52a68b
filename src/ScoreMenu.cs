using UnityEngine;

/// <summary>
/// Tweens this menu item into (x,y); x2 and y2 are unused here.
/// </summary>
public class ScoreMenu : MonoBehaviour
{
    public int x;//x position
    public int y;//y original position
    public int t;//small delay because of the other menus 
    public int x2;
    public int y2;

    // Use this for initialization
    void Start()
    {
        showBT();
    }


    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // A click on the object named "7" triggers the load.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit,500) && hit.collider.gameObject.name == "7") {
            GameManager.levelToLoad = "LevelSelect";
            Application.LoadLevel ("Loading");
        }

        foreach (Touch tch in Input.touches){
            if (guiTexture.HitTest(tch.position) && tch.phase == TouchPhase.Began){
                Ray ray1 = Camera.main.ScreenPointToRay (tch.position);
                RaycastHit hit1;
                if(Physics.Raycast (ray1, out hit1,500) && hit1.collider.gameObject.name == "7"){
                    GameManager.levelToLoad = "LevelSelect";
                    Application.LoadLevel ("Loading");

                }
            }
        }
    }

    public void showBT(){
        gameObject.SetActive(true);
        var tp = new Holoville.HOTween.TweenParms();
        tp.Prop("localPosition",new Vector3(x,y,0));
        tp.Ease(Holoville.HOTween.EaseType.EaseInOutBounce);
        // The object name must be an int; integer division means names below 10 get no delay, e.g.
        // "25" waits 2 seconds.
        tp.Delay(int.Parse(name) / 10);
        Holoville.HOTween.HOTween.To(transform,.75f,tp);
    }
}
