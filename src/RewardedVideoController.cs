/*
 * Adds rewarded currency to a saved int kept for each lab item under "Currency" plus its index,
 * such as Currency0.
 */
using UnityEngine;

public class RewardedVideoController : MonoBehaviour
{
    public static RewardedVideoController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void AddCurrency(int amount, int itemIndex)
    {
        // Each lab item keeps its own currency.
        string key = "Currency" + itemIndex;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
    }
}
