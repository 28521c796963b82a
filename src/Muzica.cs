/*
 * Keeps one music object alive across scene loads and offers play and stop calls on its
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Muzica : MonoBehaviour
{
    private AudioSource _audioSource;
    GameObject[] other;
    bool NotFirst;
    void Awake()
    {
        other=GameObject.FindGameObjectsWithTag("Music");
        foreach(GameObject g in other)
        {
            // Objects moved by DontDestroyOnLoad report buildIndex -1, so finding one means an
            // earlier copy survives and this one is destroyed.
            if(g.scene.buildIndex == -1)
            {
                NotFirst=true;
            } 
        }
        if (NotFirst)
        {
            Destroy(gameObject);
        }
            DontDestroyOnLoad(gameObject);
            _audioSource = GetComponent<AudioSource>();

    }
    public void PlayMusic()
    {
        if(_audioSource.isPlaying) return;
        _audioSource.Play();
    }

    public void StopMusic()
    {
        _audioSource.Stop();
    }

    
}
