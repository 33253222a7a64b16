using UnityEngine;

/// <summary>
/// Shows the tick of the choice stored under selectedKey and hides the others.
/// </summary>
public class GarageSelectedCustomizationTick : MonoBehaviour
{
    public string selectedKey;
    public GameObject[] ticks;

    public void UpdateTick()
    {
        int selected = PlayerPrefs.GetInt(selectedKey, -1);
        for (int i = 0; i < ticks.Length; i++)
        {
            ticks[i].SetActive(i == selected);
        }
    }
}
