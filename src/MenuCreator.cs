/*
 * Builds the level-select grid at startup: four pages of buttons numbered 1 to 31, each made from
 * the BtContainer resource and set up from that level's entries in GameManager.level and
 * GameManager.score.
 */
using UnityEngine;

public class MenuCreator : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The arguments are button width 14, row height 20, 5 columns, the button count, the page
        // origin x and y, and the offset added to the index, so the pages hold levels 1-10, 11-20,
        // 21-30 and 31.
        createGridMenu(14,20,5,10,-30,21,0);
        createGridMenu(14,20,5,10,60,21,10);
        createGridMenu(14,20,5,10,150,21,20);
        createGridMenu(14,20,5,1,240,21,30);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public virtual void createGridMenu(float largeurBT,float hauteurBT,float nbCol,float nbBt,float bx,float by,float page)
    {
        int columnCount = (int) nbCol;
        for(uint i = 0; i < nbBt; i++)
        {
            // Example: i 7 on the page with offset 10 and origin 60 gives column 2 and x 88, row 1
            // and y 1, the name "18" and data index 17.
            float positionX = bx+largeurBT*(i%columnCount);
            // i is unsigned, so i/columnCount is integer division; with 5 columns buttons 0 to 4 share
            // row 0.
            float positionY = by-hauteurBT*Mathf.RoundToInt(i/columnCount);
            GameObject newBT = (GameObject)Instantiate(Resources.Load ("BtContainer"),new Vector3(positionX,positionY,0), Quaternion.identity);
            string btName = (i+1+page).ToString();
            newBT.name = btName;
            EasyFontTextMesh[] texts = newBT.GetComponentsInChildren<EasyFontTextMesh>();
            EasyFontTextMesh LevelBTText = null;
            EasyFontTextMesh ScoreBTText = null;

            foreach(EasyFontTextMesh tmText in texts)
            {
                // Only the child whose name contains A_LevelText becomes the label; any other text
                // mesh becomes the score field.
                if(tmText.gameObject.name.Contains("A_LevelText"))
                {
                    LevelBTText = tmText;
                }else{
                    ScoreBTText = tmText;
                }
            }
            GameObject locked = GameObject.Find(btName+"/Locked");
            // An entry above 0 hides the lock and shows the number, and the same value picks the
            // stars_ texture below.
            if(GameManager.level[(int) (i+page)] > 0){
                locked.gameObject.SetActive(false);
                LevelBTText.gameObject.SetActive(true);
            }else{
                LevelBTText.gameObject.SetActive(false);	
            }

            GameObject normal = GameObject.Find(btName+"/BtBase");
            // Renaming BtBase to the level number gives it the numeric name that BtSelect parses
            // and compares against raycast hits.
            normal.name = btName;
            GameObject stars = GameObject.Find(btName+"/Stars");
			stars.renderer.material.mainTexture = Resources.Load("stars_"+GameManager.level[(int) (i+page)]) as Texture;

            LevelBTText.Text = newBT.name;
            if(GameManager.score[(int) (i+page)]  == 0){
                ScoreBTText.Text = string.Empty;
            }else{
                ScoreBTText.Text =  GameManager.score[(int) (i+page)].ToString();
            }
        }
    }
}
