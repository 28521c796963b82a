/*
 * Toggles global audio between full and silent through AudioListener.volume and keeps the button's
 * sprite matching the state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class sound_disable : MonoBehaviour
{
    public Sprite Active;
    public Sprite Inactive;
    public Button button;
    private AudioListener aud;
    void Start()
    {
        aud=GameObject.Find("Main Camera").GetComponent<Camera>().GetComponent<AudioListener>();
        // Any volume other than exactly 1 shows the Inactive sprite.
        if(AudioListener.volume==1)
            button.image.sprite=Active;
        else
        {
           button.image.sprite=Inactive; 
        }
    }
    public void setImage()
    {
        if(AudioListener.volume==1)
        {
            button.image.sprite=Inactive;
            AudioListener.volume=0;
        }
        else
        {
            // A volume strictly between 0 and 1 makes setImage do nothing.
            if (AudioListener.volume==0)
            {
                button.image.sprite=Active;
                AudioListener.volume=1;
            }
        }
    }
      
    
    
}
