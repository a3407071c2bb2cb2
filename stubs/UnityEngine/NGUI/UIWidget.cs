// Stand-in for NGUI: base of drawn widgets.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}
