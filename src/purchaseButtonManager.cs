/*
 * Drives a shop button that buys one unit of an inventory item with gold and shows the item's
 * level icon once the player owns at least one. Awake looks up the gold currency and the item
 * named by itemName, so itemName must be set before Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using UnityEngine.UI;

public class purchaseButtonManager : MonoBehaviour
{
    public string itemName;
    IAPInventory item;
    IAPCurrency gold;
    public Image levelIcon;
    [HideInInspector]
    public List<Sprite> rankIcons;

    Animator displayGold;
    public GameObject coinANim;

    private void Awake()
    {
        rankIcons = GameObject.Find("MenuManager").GetComponent<MainMenuManager>().LevelsIcon;
        displayGold = GameObject.Find("DisplayGold").GetComponent<Animator>();
        gold = IAPInventoryManager.GetCurrency("gold");
        item = IAPInventoryManager.GetInventory(itemName);
    }

    private void Start()
    {
        checkPurchased();
    }

    void Update()
    {
     
    }

    public void checkPurchaseGold() { 

        // Example: with 150 gold and price 100, 50 gold is left and one unit is added to the item;
        // with 90 gold nothing changes and DisplayGold animates.
        if(gold.amount >= item.price)
        {
            gold.Consume(item.price,false);
            item.Refill(1,false);
            checkPurchased();
            coinANim.GetComponent<Animator>().SetTrigger("active");
            audioManagerScript.playPurchaseSound();
        }
        else
        {
            audioManagerScript.playAcessDenied();
            displayGold.SetTrigger("active");
        }
    }

    public void checkPurchased() {
        if (item.amount >= 1)
        {
            levelIcon.gameObject.SetActive(true);
        }
        else
        {
            levelIcon.gameObject.SetActive(false);
        }
    }

    public void levelUpdateIcon() {

        // The SetLevel property indexes rankIcons, so it must be below the list's count.
        levelIcon.sprite = rankIcons[item.properties["SetLevel"].value];
        if (item.amount >= 1)
        {
            levelIcon.gameObject.SetActive(true);
        }
        else
        {
            levelIcon.gameObject.SetActive(false);
        }
        checkPurchased();
    }

}
