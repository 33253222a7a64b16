// Replacement for NGUI, the UI plug-in: the widgets that the scripts use, as plain components.
// UIGrid does its real work; the others only keep what is set on them.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text { get; set; }
    public float alpha { get; set; } = 1f;
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
}

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion { get; set; }
}

public class UIScrollView : MonoBehaviour
{
}

public class UIAnchor : MonoBehaviour
{
}

/// <summary>
/// Each time it is enabled, lays out its children in one column sorted by name, cellHeight apart,
/// then switches itself off.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 200f;

    void OnEnable()
    {
        List<Transform> cells = new List<Transform>(transform.children);
        cells.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < cells.Count; i++)
        {
            cells[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
        }
        enabled = false;
    }
}
