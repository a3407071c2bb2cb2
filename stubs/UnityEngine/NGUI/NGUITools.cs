// Stand-in for NGUI: NGUITools.AddChild.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// NGUI's AddChild also resets local position, rotation and scale and copies the parent's
    /// layer; this stub keeps the prefab's local values.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
