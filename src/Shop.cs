using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public GameObject upgradeList;           // Our panel that contains all the upgrades
    public GameObject upgradeFancyButtonPrefab; // A prefab for each upgrade button

    public Currency currencyComponent;  // The script that holds your currency/XP
    public Score scoreComponent;       // The script that holds your in-game score

    // List all your upgrade paths here
    public List<UpgradePath> upgradePaths;

    // Keep track of which upgrades the player has already purchased
    public List<Upgrade> purchasedUpgrades = new List<Upgrade>();

    // UI variables for sliding the shop panel
    public bool isMenuOpen = false;  
    /// <summary>
    /// Stored for the panel, but nothing in this class reads it.
    /// </summary>
    public Transform upgradePos;     // Not currently used

    // Coroutine-related variables
    int startOffset = 800;
    /// <summary>
    /// The in-slide covers i = 0, -42 and so on down to -504, so it stops 41 short of maxOffset.
    /// </summary>
    int increment   = 42;  // Step by which the menu moves each tick
    int maxOffset   = 545; // Distance the menu travels off-screen

    int menuOffset;
    float lastUpdate = 5f; // Refresh the list every 5 seconds

    void Start()
    {
        // Initialize the menu offset to startOffset
        menuOffset = startOffset;
    }

    void Update()
    {
        // Every 5 seconds, refresh the list with any new/locked upgrades
        lastUpdate += Time.deltaTime;
        // Subtracting keeps the remainder, so the refresh period does not drift with frame time.
        if (lastUpdate > 5)
        {
            lastUpdate -= 5;
            RefreshUpgradeList();
        }
        // Move shop panel to currently calculated offset (slide animation)
        transform.localPosition = new Vector2(menuOffset, 0);
    }

    // Called via UI button to open/close shop
    public void ToggleMenu()
    {
        isMenuOpen = !isMenuOpen;
        // A new coroutine starts on every toggle, so rapid clicks can leave two slides writing
        // menuOffset.
        StartCoroutine(Slide());
    }

    // Coroutine that slides the shop panel in or out
    public IEnumerator Slide()
    {
        if (isMenuOpen)
        {
            // Slide the panel into view
            for (int i = 0; i >= -maxOffset; i -= increment)
            {
                menuOffset = i + startOffset;
                yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            // Slide the panel out of view, back through the in-slide's steps to startOffset
            for (int i = -maxOffset / increment * increment; i <= 0; i += increment)
            {
                menuOffset = i + startOffset;
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    // Rebuild the upgrade buttons in the panel
    public void RefreshUpgradeList()
    {
        // Remove all existing buttons
        int childrenCount = upgradeList.transform.childCount;
        // Always removes child 0, because destroying shifts the remaining indices down.
        for (int i = 0; i < childrenCount; i++)
        {
            // Uses immediate destruction so that the new buttons do not sit beside the old ones in
            // this same frame.
            DestroyImmediate(upgradeList.transform.GetChild(0).gameObject);
        }

        // For each available upgrade, create a button in the UI
        int count = 0;
        foreach (Upgrade upgrade in AvailableUpgrades())
        {
            GameObject toAdd = Instantiate(upgradeFancyButtonPrefab, upgradeList.transform);

            // Set button texts
            toAdd.GetComponent<UpgradeButton>().title.GetComponent<Text>().text 
                = upgrade.name;
            toAdd.GetComponent<UpgradeButton>().description.GetComponent<Text>().text
                = $"{upgrade.currencyXp} XP";
            // Shows price in winks, though the description shows only currency XP.
            toAdd.GetComponent<UpgradeButton>().cost.GetComponent<Text>().text
                = $"{upgrade.price} winks";

            // Slight offset for stacking
            toAdd.transform.position = new Vector3(
                toAdd.transform.position.x - 10, 
                toAdd.transform.position.y - (count * 2.75f) + 8,
                toAdd.transform.position.z
            );

            // Let the button know which shop and which upgrade it represents
            toAdd.GetComponent<UpgradeButton>().shop = this;
            toAdd.GetComponent<UpgradeButton>().upgrade = upgrade;

            count++;
        }
    }

    // Called by UpgradeButton.PurchaseUpgrade()
    public void PurchaseUpgrade(Upgrade upgrade)
    {
        // Forces a rebuild on the next frame so that the purchased upgrade disappears.
        lastUpdate = 5;

        // Deduct cost
        currencyComponent.currency -= upgrade.price;

        // Grant XP
        currencyComponent.AddXP(upgrade.currencyXp);
        // Score XP can change score_per_second through the score levels.
        scoreComponent.AddXP(upgrade.scoreXp);

        // Mark as purchased
        purchasedUpgrades.Add(upgrade);

        // Swap sprite if the upgrade has a sprite to show
        if (upgrade.sprite)
        {
            // Find the path containing this upgrade,
            // and if that path has an image to change, use this sprite
            foreach (UpgradePath path in upgradePaths)
            {
                // Only the first path that contains the upgrade and has an image gets the sprite.
                if (path.upgrades.Contains(upgrade))
                {
                    if (path.imageToChange)
                    {
                        path.imageToChange.sprite = upgrade.sprite;
                        break;
                    }
                }
            }
        }

        // Close the menu after purchase
        ToggleMenu();
    }

    /// <summary>
    /// Compiles a list of upgrades that the player has
    /// not purchased AND can afford (i.e., "Available").
    /// </summary>
    List<Upgrade> AvailableUpgrades()
    {
        List<Upgrade> available = new List<Upgrade>();

        // Paths are ordered; an upgrade is listed only if every earlier upgrade in its path is
        // bought and it is affordable.
        foreach (UpgradePath path in upgradePaths)
        {
            foreach (Upgrade upgrade in path.upgrades)
            {
                // If it's already purchased, skip
                if (purchasedUpgrades.Contains(upgrade)) 
                    continue;

                // If not purchased, but can't afford => mark this path done => break
                if (upgrade.price > currencyComponent.currency)
                    break;

                // If not purchased, and we can afford => add
                available.Add(upgrade);

                // Mark this path’s "next upgrade" as done so we don't add multiple 
                // upgrades from the same path at once.
                break;
            }
        }

        return available;
    }
}
