using UnityEngine;

[System.Serializable]
public class Upgrade
{
    /// <summary>
    /// Compared with the current currency, and deducted without a check at purchase.
    /// </summary>
    public double price;            // Cost in currency
    public int currencyXp;          // XP gained for Currency
    public int scoreXp;             // XP gained for Score
    /// <summary>
    /// Null means the path's image keeps its current sprite.
    /// </summary>
    public Sprite sprite;           // If not null, changing the path's image
    public string name = "";        // Display name
}
