using Digicrafts.IAP.Pro;
using UnityEngine;

/// <summary>
/// The level's buy tutorial: step 1 asks to buy the item in the shop, step 2 to place it, and step
/// 3 follows its first placement.
/// </summary>
public class checkInventoryForTutorial : MonoBehaviour
{
    public GameObject passo1, passo2, passo3;
    public string objectNameForTutorial;

    void Start()
    {
        // An item not owned yet has amount 0.
        if (IAPInventoryManager.GetInventory(objectNameForTutorial).amount == 0)
        {
            passo1.SetActive(true);
            passo2.SetActive(false);
        }
        else
        {
            passo1.SetActive(false);
            passo2.SetActive(true);
        }
    }

    public void callPass3()
    {
        passo1.SetActive(false);
        passo2.SetActive(false);
        passo3.SetActive(true);
    }
}
