/*
 * Forwards UI button presses to the MenuManager, ItensManager and GameplayManager on the object
 * named GameManager. Start looks these up once, so none of the forwarding methods may run before
 * Start. Selecting an item also moves the tutorial panel to its second step. showShop stores the
 * current scene's build index and a shop flag in static fields of MainMenuManager, then loads the
 * scene with build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FindScriptsInScene : MonoBehaviour
{
    MenuManager referenceMM;
    ItensManager referenceIM;
    GameplayManager referenceGM;
    int tutorialProgress = 0;
    private void Start()
    {
        referenceMM = GameObject.Find("GameManager").GetComponent<MenuManager>();
        referenceIM = GameObject.Find("GameManager").GetComponent<ItensManager>();
        referenceGM = GameObject.Find("GameManager").GetComponent<GameplayManager>();
    }
    
    private void Update()
    {

    }

    public void loadMenu()
    {
        GameObject.Find("MusicSound").GetComponent<AudioSource>().Play();
        referenceMM.loadMenu();
    }
    
    public void pressRightButton()
    {
        referenceIM.pressRightButton();
    }

    public void pressLeftButton()
    {
        referenceIM.pressLeftButton();
    }

    public void pressSelectedButton() {
        referenceIM.pressSelectedButton();
        // tutorialProgress limits the step change to the first selection made while the panel
        // exists. Later selections leave the tutorial alone.
        if (GameObject.Find("TutorialPanel") != null && tutorialProgress == 0)
        {
            GameObject.Find("TutorialPanel").GetComponent<firstTutorial>().callPasso2();
            tutorialProgress++;
        }
    }

    public void restart()
    {
        referenceMM.restart();
    }

    public void advancedLevel()
    {
        referenceMM.advanceLevel();
    }

    public void start()
    {
        referenceGM.start();
    }

    public void showShop()
    {
        MainMenuManager.levelPreviosToBack = SceneManager.GetActiveScene().buildIndex;
        MainMenuManager.callShop = true;
        SceneManager.LoadScene(0);
    }
}
