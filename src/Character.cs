using UnityEngine;

public class Character : MonoBehaviour
{
    /// <summary>
    /// Read in the field initializer; with no CharacterSelect instance yet, as when the main scene
    /// is played on its own, 0 keeps character 1's look.
    /// </summary>
    int chosenSprite = CharacterSelect.Instance != null ? CharacterSelect.Instance.getChoice() : 0;
    public Sprite sprite2;
    public Sprite sprite3;
    public Sprite sprite4;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("chosenSprite: " + chosenSprite);
        // Any choice other than 2, 3 or 4 keeps the sprite set on the renderer, which is character
        // 1's look.
        if (chosenSprite == 2){
            GetComponent<SpriteRenderer>().sprite = sprite2;
        }
        else if (chosenSprite == 3){
            GetComponent<SpriteRenderer>().sprite = sprite3;
        }
        else if (chosenSprite == 4){
            GetComponent<SpriteRenderer>().sprite = sprite4;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
