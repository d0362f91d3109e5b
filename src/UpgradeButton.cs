/*
 * Holds one upgrade's UI elements and sends a purchase of that upgrade to the Shop that created
 * the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour
{
    public Upgrade upgrade;
    public Shop shop;

    public Image icon;
    public Text title;
    public Text description;
    public Text cost;
    public Button button;

    // Called by the button's onClick
    public void PurchaseUpgrade()
    {
        shop.PurchaseUpgrade(upgrade);
    }
}
