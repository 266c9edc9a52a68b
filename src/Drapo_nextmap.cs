using UnityEngine;

/// <summary>
/// Empty component apart from an unused field.
/// </summary>
public class Drapo_nextmap : MonoBehaviour
{
    public string SceneToLoad;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
