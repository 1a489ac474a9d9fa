/*
 * Sound toggle button. Start shows the on or off sprite according to whether the shared audio
 * source is muted, and mute passes this object to audioManagerScript.mute.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class findAudioManager : MonoBehaviour
{
    private void Start()
    {
        
        if (audioManagerScript.audioSource.mute)
        {
            GetComponent<Image>().sprite = audioManagerScript.offSound;
            
        }
        else
        {
            GetComponent<Image>().sprite = audioManagerScript.onSound;
        }
    } 
    private void Update()
    {

    }

    public void mute()
    {
        
        audioManagerScript.mute(gameObject);
    }

}
