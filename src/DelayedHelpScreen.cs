/*
 * Waits six seconds after the scene starts, then sets GameManager.currentLevel to 1 and loads
 * Level1 through the loading scene.
 */
using UnityEngine;
using System.Collections;

public class DelayedHelpScreen : MonoBehaviour
{

    public IEnumerator Start()
    {
        yield return StartCoroutine(goTofirstLevel(6.0f));
    }

    public IEnumerator goTofirstLevel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        StopCoroutine("goTofirstLevel");
        GameManager.currentLevel = 1;
        string SceneToLoad = "Level" + GameManager.currentLevel;
        GameManager.levelToLoad = SceneToLoad;
        Application.LoadLevel("loading");
    }
}
