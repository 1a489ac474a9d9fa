/*
 * Holds per-level state that other components read: gold collected, the place limit shown by
 * ItensManager, and the started flag, which start sets while hiding the start barrier.
 */
using UnityEngine;

public class GameplayManager : MonoBehaviour
{

    public GameObject Objectss;
    public int goldCollected;
    public int limitPlacesToLevel;
    public GameObject barreiraDeStart;
    [HideInInspector]
    public bool started = false;

    void Awake()
    {
       
    }

    void Start()
    {
   
    }

    void Update()
    {

    }

    void clickGold()
    {

        
    }

    public void start()
    {
        audioManagerScript.playbuttonClickSound();
        barreiraDeStart.SetActive(false);
        started = true;
    }
}
