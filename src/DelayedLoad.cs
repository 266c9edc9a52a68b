/*
 * As soon as this scene starts, loads the scene named in GameManager.levelToLoad.
 */
using UnityEngine;

public class DelayedLoad : MonoBehaviour
{
    public string levelToLoad;

    public void Start()
    {
        Application.LoadLevel(GameManager.levelToLoad);
    }
    
}
