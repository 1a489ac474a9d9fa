// Replaces the inventory plug-in, which is not here: gold, the shop's items and the level pack,
// read from the game's catalogue (Assets/IAP/catalogue.json) on first use. Only the members that
// the game calls. It is not the plug-in's code.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Digicrafts.IAP.Pro.Core;

// The catalogue's records are filled by the JSON reader.
#pragma warning disable CS0649

namespace Digicrafts.IAP.Pro
{
    public static class IAPInventoryManager
    {
        static Dictionary<string, IAPCurrency> currencies;
        static List<IAPInventory> inventories;
        static Dictionary<string, IAPGameLevel> gameLevels;

        public static IAPCurrency GetCurrency(string uid) => Load(() => currencies[uid]);

        public static IAPInventory GetInventory(string uid) => Load(() => inventories.First(i => i.uid == uid));

        /// <summary>
        /// The items in the catalogue's order.
        /// </summary>
        public static List<IAPInventory> GetInventoryList() => Load(() => inventories);

        public static IAPGameLevel GetGameLevel(string uid) => Load(() => gameLevels[uid]);

        static T Load<T>(System.Func<T> get)
        {
            if (inventories == null)
            {
                var catalogue = JsonSerializer.Deserialize<Catalogue>(File.ReadAllText("Assets/IAP/catalogue.json"),
                    new JsonSerializerOptions { IncludeFields = true });
                currencies = catalogue.currencies.ToDictionary(e => e.uid, e => new IAPCurrency(e));
                inventories = catalogue.inventories.Select(e => new IAPInventory(e)).ToList();
                gameLevels = catalogue.gameLevels.ToDictionary(e => e.uid, e => new IAPGameLevel(e));
            }
            return get();
        }

        class Catalogue
        {
            public List<CatalogueEntry> currencies, inventories, gameLevels;
        }
    }
}

namespace Digicrafts.IAP.Pro.Core
{
    /// <summary>
    /// One record of the catalogue, with its starting values.
    /// </summary>
    internal class CatalogueEntry
    {
        public string uid, title;
        public int amount, price, levels, unlocked;
        public Dictionary<string, int> properties = new Dictionary<string, int>();
    }
}
