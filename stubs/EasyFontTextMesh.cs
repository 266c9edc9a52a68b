// Stand-in for EasyFontTextMesh, a text renderer: a component with a settable Text. Nothing is drawn.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text;
}
