using UnityEngine;

public class Start_Music : MonoBehaviour
{
    #pragma warning disable 108,114
    private void Start()
    {
        // This needs a surviving object tagged "Music" that carries a Muzica component.
        GameObject.FindGameObjectWithTag("Music").GetComponent<Muzica>().PlayMusic();
    }
}
