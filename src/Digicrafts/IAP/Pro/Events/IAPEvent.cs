namespace Digicrafts.IAP.Pro.Events
{
   using Digicrafts.IAP.Pro.Core;

   /// <summary>
   /// A delegate cal when ability is added or updated.
   /// </summary>
   public delegate void AbilityUpdatedDelegate (IAPAbility ability);

   /// <summary>
   /// A delegate calls when consumption of an object is bad.
   /// </summary>
   public delegate void ConsumeFailDelegate (IAPObject obj);

   /// <summary>
   /// A delegate calls when consumption of an object is successful.
   /// </summary>
   public delegate void ConsumeSuccessDelegate (IAPObject obj);

   /// <summary>
   /// A delegate calls when currency in not enough for a specific transaction.
   /// </summary>
   public delegate void CurrencyNotEnoughDelegate (IAPCurrency currency);

   /// <summary>
   /// A delegate calls when a currency is updated.
   /// </summary>
   public delegate void CurrencyUpdatedDelegate (IAPCurrency currency);

   /// <summary>
   /// A delegate calls when a game level is added or updated.
   /// </summary>
   public delegate void GameLevelUpdatedDelegate (IAPGameLevel level);

   /// <summary>
   /// A delegate calls when an inventory record is added or updated.
   /// </summary>
   public delegate void InventoryUpdatedDelegate (IAPInventory inventory);

   /// <summary>
   /// A delegate calls when an In-App Purchase package is updated.
   /// </summary>
   public delegate void PackageUpdatedDelegate (IAPPackage package);
}
