/*
 * Loads the "Instructiuni" scene by name when Hei is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class instructiuni : MonoBehaviour
{
    public void Hei()
    {
        SceneManager.LoadScene("Instructiuni");
    }
}
