/*
 * Plays the app's shutter, click and apply clips as one-shots on this object's AudioSource. Other
 * scripts reach it through the static instance, which Awake sets.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip shutter;
    public AudioClip click;
    public AudioClip apply;
    
    public static SoundManager instance;
    
    void Awake()
    {
        instance = this;
    }
    
    public void PlayShutter()
    {
        GetComponent<AudioSource>().PlayOneShot(shutter);
    }
    
     public void PlayClick()
    {
        GetComponent<AudioSource>().PlayOneShot(click);
    }
    
    public void PlayApply()
    {
        GetComponent<AudioSource>().PlayOneShot(apply);
    }
}
