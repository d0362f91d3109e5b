/*
 * Keeps its object alive across scene loads instead of destroying it.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
