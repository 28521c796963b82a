using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour

{
    public void Game()
    {
        // The scene name must match an entry in the build settings exactly, or loading fails.
        SceneManager.LoadScene("Main_menu");
    }
}
