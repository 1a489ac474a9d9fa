/*
 * Lets a level slot hold one item before play starts: a click places a copy of the chosen prefab
 * on the slot or, if the slot is full, takes it back. Each placement spends one of
 * GameplayManager's limitPlacesToLevel places and each removal returns one, and ItensManager is
 * told to prepare or revert the start state and to update cost. All slots share a static tutorial
 * step counter that moves two tutorials forward as items are placed and removed. Start must run
 * before placeArea, because it fills the references that method uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaceAreaManager : MonoBehaviour
{
    /// <summary>
    /// True while this slot holds an item; placeArea places when it is false and removes when it is
    /// true.
    /// </summary>
    private bool isPlaced;
    private List<GameObject> prefabItens;
    private Transform grid;

    private ItensManager referenceIM;

    /// <summary>
    /// The last item instance put here; removal deactivates it rather than destroying it.
    /// </summary>
    private GameObject objectPlaced;

    private GameplayManager referenceGPM;

    public Animator slotAnim;

    /// <summary>
    /// Keeps Update checking until play starts with this slot empty, then stops the check.
    /// </summary>
    private bool checkStarted = true;
    public bool isLeft;

    /// <summary>
    /// Static, so every slot reads and advances one shared tutorial step; each slot's Start resets
    /// it to 0.
    /// </summary>
    public static int progressTutorial = 0;
    public bool isFirstTutorial;
    public bool isTutorialBuy;
    public string objectNameForTutorial;

    private void Start()
    {
        progressTutorial = 0;
        slotAnim = GameObject.Find("SlotValue").GetComponent<Animator>();
        referenceGPM = GameObject.Find("GameManager").GetComponent<GameplayManager>();

        // Same list object as ItensManager.prefabItensInLevel, so itemIDSelected indexes the
        // level's prefabs.
        prefabItens = GameObject.Find("GameManager").GetComponent<ItensManager>().prefabItensInLevel; //preenche lista de itens do Game Maneger
        grid = GameObject.Find("Grid").GetComponent<Transform>();
        referenceIM = GameObject.Find("GameManager").GetComponent<ItensManager>();
    }

    private void Update()
    {
        if (checkStarted == true)
        {
            // An empty slot is hidden once play starts; a filled one stays visible.
            if (referenceGPM.started == true && isPlaced == false)
            {
                gameObject.SetActive(false);
                checkStarted = false;
            }
        }
    
    }

    public void placeArea(int itemIDSelected, RaycastHit2D hit)
    {
        // Slots can only change before play starts.
        if (referenceGPM.started == false)
        {
            if (isPlaced == false)
            {
                // With no places left, the else branch flashes the slot counter and plays the
                // denied sound instead.
                if (referenceGPM.limitPlacesToLevel > 0)
                {
                    if (isLeft == false)
                    {
                        audioManagerScript.playPlaceObjectSound();
                        referenceGPM.limitPlacesToLevel--;
                        // Taking the last place lets ItensManager get ready to start.
                        if (referenceGPM.limitPlacesToLevel == 0)
                        {
                            referenceIM.prepareForStart();
                        }

                        // Spawned one unit further along z than the slot, as a child of the grid.
                        objectPlaced = Instantiate(prefabItens[itemIDSelected], transform.position + new Vector3(0f, 0f, 1f), Quaternion.identity, grid); //adiciona item no grid


                        objectPlaced.SetActive(true);

                        // The buy tutorial advances only once, when the named item is placed while
                        // the step is 0.
                        if (isTutorialBuy == true && objectPlaced.GetComponent<ItemValue>().nameUid == objectNameForTutorial && progressTutorial == 0)
                        {
                            GameObject.Find("TutorialPanelBought").GetComponent<checkInventoryForTutorial>().callPass3();
                            progressTutorial++;
                        }


                        if (isFirstTutorial == true)
                        {
                            // First tutorial: placing at step 0 moves to step 1 and placing at
                            // step 2 moves to step 3; other steps do nothing here.
                            switch (progressTutorial)
                            {
                                case 0:
                                    GameObject.Find("TutorialPanel").GetComponent<firstTutorial>().callPasso3();
                                    progressTutorial++;
                                    break;

                                case 2:
                                    GameObject.Find("TutorialPanel").GetComponent<firstTutorial>().callpasso5();
                                    progressTutorial++;
                                    break;
                            }
                        }



                        // Hides the slot's own sprite so only the item shows.
                        gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        isPlaced = true;

                        referenceIM.costUpdate();
                    }
                    else
                    {
                        audioManagerScript.playPlaceObjectSound();
                        referenceGPM.limitPlacesToLevel--;
                        if (referenceGPM.limitPlacesToLevel == 0)
                        {
                            // During the first tutorial the mirrored slot prepares the start only
                            // once the step is past 1, which is reached by the removal step;
                            // outside the first tutorial it always does.
                            if (progressTutorial > 1)
                            {
                                referenceIM.prepareForStart();
                            }
                            else if (isFirstTutorial == false)
                            {
                                referenceIM.prepareForStart();
                            }
                        }
                        // Euler(180, 0, 180) equals a 180 degree turn about y, so the item faces
                        // the other way.
                        objectPlaced = Instantiate(prefabItens[itemIDSelected], transform.position + new Vector3(0f, 0f, 1f), Quaternion.Euler(180, 0, 180), grid); //adiciona item no grid
                        objectPlaced.SetActive(true);

                        if (isTutorialBuy == true && objectPlaced.GetComponent<ItemValue>().nameUid == objectNameForTutorial && progressTutorial == 0)
                        {
                            GameObject.Find("TutorialPanelBought").GetComponent<checkInventoryForTutorial>().callPass3();
                            progressTutorial++;
                        }

                        if (isFirstTutorial == true)
                        {
                            switch (progressTutorial)
                            {
                                case 0:
                                    GameObject.Find("TutorialPanel").GetComponent<firstTutorial>().callPasso3();
                                    progressTutorial++;
                                    break;

                                case 2:
                                    GameObject.Find("TutorialPanel").GetComponent<firstTutorial>().callpasso5();
                                    progressTutorial++;
                                    break;
                            }
                        }

                        gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        isPlaced = true;
                        referenceIM.costUpdate();
                    }


                }
                else
                {
                    slotAnim.SetTrigger("active");
                    audioManagerScript.playAcessDenied();
                }
            }
            else if (isPlaced == true)
            {
                // Shows the slot sprite again.
                gameObject.GetComponent<SpriteRenderer>().enabled = true;

                // Each prefab whose name plus "(Clone)" matches the placed instance gives one
                // place back, since Instantiate names copies that way. Example: limit 0 and one
                // match gives 1, so revertForStart runs.
                for (int i = 0; i < prefabItens.Count; i++)
                {
                    if (prefabItens[i].name + "(Clone)" == objectPlaced.name)
                    {
                        Debug.Log("add");
                        referenceGPM.limitPlacesToLevel++;
                        if (referenceGPM.limitPlacesToLevel > 0)
                        {
                            referenceIM.revertForStart();
                        }
                    }
                }


                objectPlaced.SetActive(false);

                // Removing at step 1 moves the first tutorial to step 2.
                if(isFirstTutorial == true)
                {
                    if(progressTutorial == 1)
                    {
                        GameObject.Find("TutorialPanel").GetComponent<firstTutorial>().callPasso4();
                        progressTutorial++;
                    }
                }

                isPlaced = false;
                // Cost is updated after both placement and removal.
                referenceIM.costUpdate();
            }
        }

    }

}
