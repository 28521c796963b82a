/*
 * Quits the player when exit is called; the editor ignores Application.Quit.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{

    public void exit ()
    {
        Application.Quit();
    }

    
}
