using UnityEngine;

public class HomeSimple : MonoBehaviour
{

    /// <summary>
    /// Any touch or click anywhere returns home.
    /// </summary>
    public EasyFontTextMesh Total;

    // Use this for initialization
    void Start()
    {
        Total.Text = "Total Score:\n" + GameManager.GameScore;
    }

    // Update is called once per frame
    void Update()
    {
        foreach (Touch touch in Input.touches){
            if (touch.phase == TouchPhase.Began){
                RestartGame();
            }
        }//fin foreach
        if (Input.GetMouseButtonDown(0)){
            RestartGame();
        }
    }

    public void RestartGame(){
        GameManager.levelToLoad = "Home";
        Application.LoadLevel("loading");
    }
}
