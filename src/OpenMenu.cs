using UnityEngine;
using UnityEngine.UI;

public class OpenMenu : MonoBehaviour
{
    public Shop menuUI; // Reference to the UI GameObject
    public Button menuButton; // Reference to the Button GameObject

    // Start is called before the first frame update
    void Start()
    {
        menuButton.onClick.AddListener(toggleMenu); // Add listener to the button
    }

    /// <summary>
    /// Passes the click through to the shop, which flips its open state and slides.
    /// </summary>
    void toggleMenu()
    {
        menuUI.ToggleMenu();
    }
}
