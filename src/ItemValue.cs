using Digicrafts.IAP.Pro.Core;
using UnityEngine;

/// <summary>
/// Reads the upgrade level of one purchased item by its inventory uid.
/// </summary>
public class ItemValue : MonoBehaviour
{
    int value;
    IAPInventory item;
    public string nameUid;

    void Start()
    {
        item = Digicrafts.IAP.Pro.IAPInventoryManager.GetInventory(nameUid);
    }

    /// <summary>
    /// Loads the item by nameUid when Start has not, as on the item prefabs, which never start; the
    /// result is used as an index into the rank sprite list.
    /// </summary>
    public int getLevel()
    {
        if (item == null)
        {
            item = Digicrafts.IAP.Pro.IAPInventoryManager.GetInventory(nameUid);
        }
        return item.properties["SetLevel"].value;
    }
}
