/*
 * Handles item selection and placement in a level. Awake keeps each prefab whose matching
 * inventory entry has an amount of at least 1. The left and right buttons cycle itemIDSelected
 * through that filtered list with wraparound, refreshing the selector sprite, the rank icon and
 * the capacity and time labels. Each frame, a tap that is not over UI is raycast into the world:
 * gold targets are counted and then recycled to endLine or destroyed, and PlaceArea targets place
 * the selected item. If the level's place limit is zero at Start, the selector is replaced by the
 * start button.
 */
using System.Collections.Generic;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ItensManager : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake. Start reads index 0, so at least one owned item is needed.
    /// </summary>
    [HideInInspector]
    public List<GameObject> prefabItensInLevel;
    public List<GameObject> prefabItens;
    /// <summary>
    /// This indexes prefabItensInLevel, not prefabItens or the inventory list.
    /// </summary>
    int itemIDSelected = 0;
    public Transform grid;
    public GameObject[] PlaceAreas;
    Image iconLevel;
    public List<Sprite> levelsRanks;
    GameObject buttonsParentSelector, buttonSelect, buttonLeft, buttonRight,buttonStart;
    public GenerateCoinsScript referenceGCS;
    public GameplayManager referenceGM;
    MenuManager referenceMM;
    GameplayManager referenceGPM;
    
    Text LimitValue,capacitytxt,timeTxt;
    List<Transform> effectSpriteList;
    /// <summary>
    /// Next slot in the round-robin pool of click effects.
    /// </summary>
    int poolEffect = 0;
    
    public Transform endLine;
    /// <summary>
    /// Stays true until the first gold tap, which closes or skips the tap tutorial.
    /// </summary>
    bool tutorialTap = true;

    public List<IAPInventory> item;
    void Awake()
    {
        item = IAPInventoryManager.GetInventoryList();

        for (int a = 0; a < item.Count; a++)
        {
            // The same index a is used for both lists, so a prefab is kept only when the inventory
            // entry at the same position is owned.
            if (item[a].amount >= 1)
            {
                prefabItensInLevel.Add(prefabItens[a]);
            }
        }
    }
    void Start()
    {
        iconLevel = GameObject.Find("iconLevel").GetComponent<Image>();
        buttonsParentSelector = GameObject.Find("ButtonsSelectors");
        buttonSelect = GameObject.Find("ButtonSelector");
        buttonLeft = GameObject.Find("ButtonSelectLeft");
        buttonRight = GameObject.Find("ButtonSelectRight");
        buttonStart = GameObject.Find("ButtonStart");
        effectSpriteList = GameObject.Find("EffectClicks").GetComponent<returnListEffectSprite>().smokeList;
        referenceMM = GetComponent<MenuManager>();
        referenceGPM = GetComponent<GameplayManager>();
        // Only inventory indexes 1 through 5 are checked, so the inventory list must hold at least
        // six entries. When none of them is owned, the arrow buttons are hidden.
        if(item[1].amount == 0 && item[2].amount == 0 && item[3].amount == 0 &&  item[4].amount == 0 && item[5].amount == 0)
        {
            buttonLeft.SetActive(false);
            buttonRight.SetActive(false);
        }

        LimitValue = GameObject.Find("LimitValue").GetComponent<Text>();
        
        capacitytxt = GameObject.Find("CapacityText").GetComponent<Text>();
        timeTxt = GameObject.Find("TimeText").GetComponent<Text>();
        
 

        buttonSelect.GetComponent<Image>().sprite = prefabItensInLevel[0].GetComponent<SpriteRenderer>().sprite;
        // The value from getLevel indexes levelsRanks directly, so each owned item's level must be
        // a valid index into that list.
        iconLevel.sprite = levelsRanks[prefabItensInLevel[itemIDSelected].GetComponent<ItemValue>().getLevel()];
        costUpdate();
        atualizacaoCapacityTxt();
        atualizacaoTimeTxt();

        // With a place limit of zero, prepareForStart hides the selector and shows the start
        // button at once.
        if(referenceGPM.limitPlacesToLevel == 0)
        {
            prepareForStart();
        }
    }

    void Update()
    {
        // Pointer id 0 is checked, so taps over UI do not reach the world raycast.
        if (!EventSystem.current.IsPointerOverGameObject(0))
        {
            RayDetect();
        }
    }

    void RayDetect()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A ray with zero direction returns the collider under the point, if there is one.
            RaycastHit2D hit = Physics2D.Raycast(mousePosition, Vector2.zero);
            if (hit.collider != null)
            {
                if (hit.collider.tag == "GoldRayCastDetect")
                {
                    
                    if (tutorialTap)
                    {
                        if (tutorialTap && GameObject.Find("TutorialTapGold") != null)
                        {
                            // goldCollected is never negative, so the first tap always closes the
                            // tap tutorial.
                            if (referenceGM.goldCollected >= 0)
                            {
                                GameObject.Find("TutorialTapGold").GetComponent<firstTutorial>().closeAll();
                                tutorialTap = false;
                            }
                        }
                        else
                        {
                            tutorialTap = false;
                        }
                    }
                    
                    audioManagerScript.playCoinClickSound();
                    referenceGM.goldCollected ++;
                    // The remaining-gold label is held at 0 once the objective is met.
                    if (referenceMM.objectiveGold - referenceGM.goldCollected > 0)
                    {
                        referenceMM.collectGoldNumber.text = (referenceMM.objectiveGold - referenceGM.goldCollected).ToString();
                    }
                    else
                    {
                        referenceMM.collectGoldNumber.text = "0";
                    }
                    // A gold tap counts toward GenerateCoinsScript's end total, just as a gold
                    // contact with its trigger does.
                    referenceGCS.checkCountObjects();
                    clickEffect(hit.transform.position);
                    // The tap also uses one of the shared gold reuses. With qntGold 6, taps that
                    // bring startGold to 1, 2 or 3 send the coin to endLine, and later taps
                    // destroy it.
                    referenceGCS.startGold++;
                    if (referenceGCS.startGold <= referenceGCS.qntGold / 2)
                    {
                        // The parent is moved because the tapped collider is a child of the coin
                        // object.
                        hit.collider.transform.parent.position = endLine.position;

                    }
                    else
                    {
                        Destroy(hit.collider.transform.parent.gameObject);
                    }

                }
                else if (hit.collider.tag == "PlaceArea")
                {
                    // placeArea receives the selected index and the hit. costUpdate then shows the
                    // place limit, which placing may have changed.
                    hit.collider.gameObject.GetComponent<PlaceAreaManager>().placeArea(itemIDSelected,hit);
                    costUpdate();
                }
            }
        }
    }

    public void pressSelectedButton() {
        GetComponent<MenuManager>().showDescriptionObjectPanel(prefabItensInLevel[itemIDSelected].GetComponent<ItemValue>().nameUid);
    }

    

    public void pressRightButton()
    {
        audioManagerScript.playbuttonClickSound();
        // Stepping right past the last item wraps to 0, and pressLeftButton wraps from 0 to the
        // last item.
        if (itemIDSelected< prefabItensInLevel.Count - 1)
        {
            itemIDSelected ++;
            buttonSelect.GetComponent<Image>().sprite = prefabItensInLevel[itemIDSelected].GetComponent<SpriteRenderer>().sprite;
            iconLevel.sprite = levelsRanks[prefabItensInLevel[itemIDSelected].GetComponent<ItemValue>().getLevel()];
            costUpdate();
            atualizacaoCapacityTxt();
            atualizacaoTimeTxt();
        }
        else
        {
            itemIDSelected = 0;
            buttonSelect.GetComponent<Image>().sprite = prefabItensInLevel[itemIDSelected].GetComponent<SpriteRenderer>().sprite;
            iconLevel.sprite = levelsRanks[prefabItensInLevel[itemIDSelected].GetComponent<ItemValue>().getLevel()];
            costUpdate();
            atualizacaoCapacityTxt();
            atualizacaoTimeTxt();
        }
    }

    public void pressLeftButton()
    {
        audioManagerScript.playbuttonClickSound();
        if (itemIDSelected > 0)
        {
            itemIDSelected--;
            buttonSelect.GetComponent<Image>().sprite = prefabItensInLevel[itemIDSelected].GetComponent<SpriteRenderer>().sprite;
            iconLevel.sprite = levelsRanks[prefabItensInLevel[itemIDSelected].GetComponent<ItemValue>().getLevel()];
            costUpdate();
            atualizacaoCapacityTxt();
            atualizacaoTimeTxt();
        }
        else
        {
            itemIDSelected = prefabItensInLevel.Count - 1;
            buttonSelect.GetComponent<Image>().sprite = prefabItensInLevel[itemIDSelected].GetComponent<SpriteRenderer>().sprite;
            iconLevel.sprite = levelsRanks[prefabItensInLevel[itemIDSelected].GetComponent<ItemValue>().getLevel()];
            costUpdate();
            atualizacaoCapacityTxt();
            atualizacaoTimeTxt();
        }
    }
    
    public void atualizacaoCapacityTxt()
    {
        // Items without a pegadorDeCoisasScript hide the capacity badge, which is the Image found
        // through GetComponentInParent.
        if (prefabItensInLevel[itemIDSelected].GetComponent<pegadorDeCoisasScript>() == null)
        {
            capacitytxt.GetComponentInParent<Image>().enabled = false;
            capacitytxt.text = string.Empty;
        }
        else
        {
            capacitytxt.GetComponentInParent<Image>().enabled = true;
            capacitytxt.text = prefabItensInLevel[itemIDSelected].GetComponent<pegadorDeCoisasScript>().capacity.ToString();
        }
    }
    public void atualizacaoTimeTxt()
    {
        if (prefabItensInLevel[itemIDSelected].GetComponent<timeMark>() == null)
        {
            timeTxt.GetComponentInParent<Image>().enabled = false;
            timeTxt.text = string.Empty;
            
        }
        else
        {
            timeTxt.GetComponentInParent<Image>().enabled = true;
            // The time is shown with an s suffix, for example 5s.
            timeTxt.text = prefabItensInLevel[itemIDSelected].GetComponent<timeMark>().time.ToString()+"s";
        }
    }

    public void costUpdate()
    {
        LimitValue.text = referenceGM.limitPlacesToLevel.ToString();
    }

    public void prepareForStart()
    {
        buttonsParentSelector.SetActive(false);
        buttonStart.SetActive(true);
    }

    public void revertForStart()
    {
        buttonsParentSelector.SetActive(true);
        buttonStart.SetActive(false);
    }

    public void clickEffect(Vector3 position)
    {
        // This check skips only when the pool is empty. Otherwise poolEffect cycles from 0 to
        // Count-1, so with 3 effects the fourth tap reuses the first.
        if (poolEffect < effectSpriteList.Count)
        {
            effectSpriteList[poolEffect].GetComponent<Animator>().SetTrigger("active");
            effectSpriteList[poolEffect].transform.position = position;
            poolEffect++;
            if(poolEffect == effectSpriteList.Count)
            {
                poolEffect = 0;
            }
        }
    }
}
