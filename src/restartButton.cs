/*
 * Restart button: during play it reloads the current scene; before play starts it replays the
 * music and returns to MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class restartButton : MonoBehaviour
{
    GameplayManager referenceGM;

    void Start()
    {
        referenceGM = GameObject.Find("GameManager").GetComponent<GameplayManager>();
    }

    void Update()
    {
    }

    public void resetLevelButton() {
        audioManagerScript.playbuttonClickSound();

        if (referenceGM.started == true)
        {
            // Reloading by build index restarts the same level.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else {
            GameObject.Find("MusicSound").GetComponent<AudioSource>().Play();
            SceneManager.LoadScene("MainMenu");
        }
        
        
    }

}
