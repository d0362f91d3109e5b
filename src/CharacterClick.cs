using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class CharacterClick : MonoBehaviour
{
    public Button character1;
    public Button character2;
    public Button character3;
    public Button character4;

    public CharacterSelect characterSelectComponent;

    // Start is called before the first frame update
    void Start()
    {
        // The scene's own CharacterSelect destroys itself when one is kept from an earlier visit.
        characterSelectComponent = CharacterSelect.Instance;
        // Each lambda captures a fixed literal, so the buttons pass 1 to 4 to OnChoose.
        character1.onClick.AddListener(() => OnChoose(1));
        character2.onClick.AddListener(() => OnChoose(2));
        character3.onClick.AddListener(() => OnChoose(3));
        character4.onClick.AddListener(() => OnChoose(4));
    }

    void OnChoose(int choice)
    {
        // The choice must be stored before the scene loads, because Character reads it on
        // creation.
        characterSelectComponent.setChoice(choice);
        Debug.Log(characterSelectComponent.getChoice());
        
        // Destroys the persistent Music object before switching, so the title music does not carry
        // into the main scene.
        Destroy(GameObject.Find("Music"));
        SceneManager.LoadScene("MainScene");
    }
}
