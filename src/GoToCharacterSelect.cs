using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoToCharacterSelect : MonoBehaviour
{
    public Button startButton; // Assign the button in the inspector

    void Start()
    {
        // The button must be assigned in the inspector, because Start dereferences it.
        startButton.onClick.AddListener(Go); // Add listener to the button
    }

    // Function to change the scene
    void Go()
    {  
        Debug.Log("You have clicked the button!");
        // Requires a scene named "CharacterSelect" in the build.
        SceneManager.LoadScene("CharacterSelect");
    }
}
