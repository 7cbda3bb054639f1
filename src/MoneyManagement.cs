using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's coins: the "TotalScore" save that each level success raises by 500.
/// </summary>
public class MoneyManagement : MonoBehaviour
{
    public Text moneyText;

    public int GetMoney()
    {
        return PlayerPrefs.GetInt("TotalScore");
    }

    /// <summary>
    /// Adds amount to the coins; a negative amount pays.
    /// </summary>
    public void SetMoney(int amount)
    {
        PlayerPrefs.SetInt("TotalScore", GetMoney() + amount);
    }

    public void UpdateDisplay()
    {
        moneyText.text = GetMoney().ToString();
    }
}
