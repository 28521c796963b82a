/*
 * On start, asks the tagged Music object to play, unless it is already playing.
 */
using UnityEngine;

public class Start_Music : MonoBehaviour
{
    private void Start()
    {
        GameObject.FindGameObjectWithTag("Music").GetComponent<Muzica>().PlayMusic();
    }
}
