using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound manager on the "MusicSound" object, kept across scene loads as one instance. Every effect
/// plays through its AudioSource, and the sound button mutes and unmutes it.
/// </summary>
public class audioManagerScript : MonoBehaviour
{
    public static AudioSource audioSource;
    public static Sprite onSound, offSound;
    static audioManagerScript instance;

    public Sprite soundOnSprite, soundOffSprite;
    public AudioClip buttonClick, purchase, acessDenied, coinClick, placeObject, panelWins, panelLose;

    void Awake()
    {
        // Each scene has its own "MusicSound"; only the first one is kept, so the music goes on.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        audioSource = GetComponent<AudioSource>();
        onSound = soundOnSprite;
        offSound = soundOffSprite;
    }

    public static void playbuttonClickSound()
    {
        audioSource.PlayOneShot(instance.buttonClick);
    }

    public static void playPurchaseSound()
    {
        audioSource.PlayOneShot(instance.purchase);
    }

    public static void playAcessDenied()
    {
        audioSource.PlayOneShot(instance.acessDenied);
    }

    public static void playCoinClickSound()
    {
        audioSource.PlayOneShot(instance.coinClick);
    }

    public static void playPlaceObjectSound()
    {
        audioSource.PlayOneShot(instance.placeObject);
    }

    public static void playPanelWins()
    {
        audioSource.PlayOneShot(instance.panelWins);
    }

    public static void playPanelLose()
    {
        audioSource.PlayOneShot(instance.panelLose);
    }

    /// <summary>
    /// Turns the sound over and shows its state on the button's Image.
    /// </summary>
    public static void mute(GameObject button)
    {
        audioSource.mute = !audioSource.mute;
        if (audioSource.mute)
        {
            button.GetComponent<Image>().sprite = offSound;
        }
        else
        {
            button.GetComponent<Image>().sprite = onSound;
        }
    }
}
