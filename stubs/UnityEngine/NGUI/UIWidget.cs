// Stand-in for NGUI: base of drawn widgets.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public int width = 100;

    public int height = 100;

    public int depth;
}
