using UnityEngine;

/// <summary>
/// Shows the player's coins.
/// </summary>
public class GetMoney : MonoBehaviour
{
    public TextMesh moneyLabel;

    void OnEnable()
    {
        UpdateMoney();
    }

    public void UpdateMoney()
    {
        moneyLabel.text = PlayerManager.GetMoney().ToString();
    }
}
