using UnityEngine;

/// <summary>
/// On the camera: follows target, keeping the offset it has at the start.
/// </summary>
public class cameraController : MonoBehaviour
{
    public Transform target;
    private Vector3 offset;

    void Start()
    {
        offset = transform.position - target.position;
    }

    void Update()
    {
        transform.position = target.position + offset;
    }
}
