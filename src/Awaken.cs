/*
 * Replaces the current scene with the Title scene whenever QuitToTitle is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Awaken : MonoBehaviour
{
    public void QuitToTitle()
    {
        SceneManager.LoadScene("Title");
    }
}
