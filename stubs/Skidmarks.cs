// Stand-in for Skidmarks, a skid-mark renderer: the game only looks it up. Nothing is drawn.
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
}
