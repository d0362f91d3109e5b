/*
 * Replaces the current scene with MainScene whenever go is called.
 */
using UnityEngine;

public class GoToMainScene : MonoBehaviour
{
    public void go()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
    }
}
