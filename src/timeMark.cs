/*
 * Copies the Time property of the inventory record named nameUid into time during Awake, replacing
 * any inspector value, so it is set before any Start runs.
 */
using UnityEngine;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using Digicrafts.IAP.Pro.UI;
using Digicrafts.IAP.Pro.Core.Unity;

public class timeMark : MonoBehaviour
{
    private IAPInventory item;
    public int time;
    public string nameUid;

    private void Awake()
    {

        item = IAPInventoryManager.GetInventory(nameUid);

        time = item.properties["Time"].value;

    }

    void Start()
    {
    }

    void Update()
    {
    }
}
