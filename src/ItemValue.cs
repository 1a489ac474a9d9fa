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
    /// Valid only after Start has loaded the item; the result is used as an index into the rank
    /// sprite list.
    /// </summary>
    public int getLevel()
    {
        return item.properties["SetLevel"].value;
    }
}
