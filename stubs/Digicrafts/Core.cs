// Replaces the inventory plug-in's records. Every value is kept in PlayerPrefs (the plug-in's
// PlayerPref datastore), with the catalogue's value as the default, so deleting the preferences
// brings back the starting values. It is not the plug-in's code.
using System.Collections.Generic;
using System.Linq;
using Digicrafts.IAP.Pro.Core.Unity;
using UnityEngine;

namespace Digicrafts.IAP.Pro.Core
{
    public class IAPObject
    {
        public string uid;
    }

    public class IAPProperty
    {
        readonly string key;
        readonly int start;

        internal IAPProperty(string key, int start)
        {
            this.key = key;
            this.start = start;
        }

        public int value
        {
            get => IAPPlayerPrefStore.Get(key, start);
            set => IAPPlayerPrefStore.Set(key, value);
        }
    }

    public class IAPCurrency : IAPObject
    {
        readonly IAPProperty stored, locked;

        internal IAPCurrency(CatalogueEntry entry)
        {
            uid = entry.uid;
            stored = new IAPProperty(uid + ".amount", entry.amount);
            locked = new IAPProperty(uid + ".locked", 1);
        }

        public int amount => stored.value;

        /// <summary>
        /// Takes the amount when there is enough; the flag asks for a dialog, and there is none here.
        /// </summary>
        public bool Consume(int amount, bool showDialog)
        {
            if (amount > stored.value)
                return false;
            stored.value -= amount;
            return true;
        }

        public void Refill(int amount, bool showDialog) => stored.value += amount;

        public void Unlock(bool showDialog) => locked.value = 0;
    }

    public class IAPInventory : IAPObject
    {
        readonly IAPProperty stored;

        public string title;
        public int price;
        public Sprite icon;
        public Dictionary<string, IAPProperty> properties;

        internal IAPInventory(CatalogueEntry entry)
        {
            uid = entry.uid;
            title = entry.title;
            price = entry.price;
            icon = new Sprite { name = uid };
            stored = new IAPProperty(uid + ".amount", entry.amount);
            properties = entry.properties.ToDictionary(p => p.Key, p => new IAPProperty(uid + "." + p.Key, p.Value));
        }

        public int amount => stored.value;

        public void Refill(int amount, bool showDialog) => stored.value += amount;

        public int GetPropertyValue(string name) => properties[name].value;

        public void SetPropertyValue(string name, int value) => properties[name].value = value;
    }

    public class IAPGameLevel : IAPObject
    {
        readonly Dictionary<string, int> starts;

        public List<IAPLevel> levels;

        internal IAPGameLevel(CatalogueEntry entry)
        {
            uid = entry.uid;
            starts = entry.properties;
            levels = Enumerable.Range(0, entry.levels)
                .Select(i => new IAPLevel(new IAPProperty(uid + "." + i + ".locked", i < entry.unlocked ? 0 : 1)))
                .ToList();
        }

        /// <summary>
        /// Past the last level nothing happens.
        /// </summary>
        public void UnlockLevel(int index)
        {
            if (index < levels.Count)
                levels[index].stored.value = 0;
        }

        public int GetPropertyValue(string name, int index) => Property(name, index).value;

        public void SetPropertyValue(string name, int index, int value) => Property(name, index).value = value;

        IAPProperty Property(string name, int index) => new IAPProperty(uid + "." + index + "." + name, starts[name]);
    }

    /// <summary>
    /// One level of a level pack.
    /// </summary>
    public class IAPLevel
    {
        internal readonly IAPProperty stored;

        internal IAPLevel(IAPProperty locked) => stored = locked;

        public bool locked => stored.value == 1;
    }

    public class IAPAbility : IAPObject { }

    public class IAPPackage : IAPObject { }
}

namespace Digicrafts.IAP.Pro.Core.Unity
{
    /// <summary>
    /// The plug-in's values in Unity's PlayerPrefs.
    /// </summary>
    public static class IAPPlayerPrefStore
    {
        public static int Get(string key, int start) => PlayerPrefs.GetInt("IAP." + key, start);

        public static void Set(string key, int value) => PlayerPrefs.SetInt("IAP." + key, value);
    }
}

namespace Digicrafts.IAP
{
    public class IAPProduct { }
}

namespace Digicrafts.IAP.Pro.UI
{
    public class IAPDialog { }
}
