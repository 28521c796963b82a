/*
 * Plays the AudioSource clip once whenever the selection moves to an object with a different
 * Button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class buttonsound : MonoBehaviour
{
    private AudioSource audioS;

    Button buton_curent;
    void Start()
    {
        audioS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // An object without a Button yields null, so moving between two such objects stays silent.
        // Deselecting keeps the last button stored.
        if (EventSystem.current.currentSelectedGameObject
        && EventSystem.current.currentSelectedGameObject.GetComponent<Button>() != buton_curent)
        {
            buton_curent = EventSystem.current.currentSelectedGameObject.GetComponent<Button>();
            audioS.PlayOneShot(audioS.clip);
        }
    }
}
