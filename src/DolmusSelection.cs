using UnityEngine;

/// <summary>
/// One vehicle per driver; the selected one is the selected driver's.
/// </summary>
public class DolmusSelection : MonoBehaviour
{
    public GameObject[] dolmusList;

    public int selectedDolmus
    {
        get { return GameManager.getSelectedDriver(); }
    }
}
