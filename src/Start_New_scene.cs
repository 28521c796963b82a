/*
 * Loads the "InGame" scene by name when Game is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Start_New_scene : MonoBehaviour

{
    public void Game()
    {
        SceneManager.LoadScene("InGame");
    }
}
