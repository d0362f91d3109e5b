/*
 * Stores the chosen character number in one instance that is kept across scene loads.
 */
using UnityEngine;

public class CharacterSelect : MonoBehaviour
{
    public static CharacterSelect Instance { get; private set; }
    private int choice;

    public void setChoice(int index)
    {
        choice = index;
    }

    public int getChoice()
    {
        return choice;
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A later copy, from loading this scene again, removes itself so the kept choice
            // stays.
            Destroy(gameObject);
        }

    }
}
