namespace Digicrafts.IAP.Pro.Core
{
   /// <summary>
   /// IAP inventory types.
   /// </summary>
   public enum IAPInventoryType
   {
      /// <summary>
      /// A consumable inventory record can be refilled to increase its <code>amount</code> value,
      /// and can also be consumed to reduce its <code>amount</code> value.
      /// </summary>
      Consumable = 0,

      /// <summary>
      /// A non-consumable inventory record can be initialized with a certain amount value,
      /// but can't be consumed or refilled afterwards.
      /// </summary>
      NonConsumable = 1,
   }

   /// <summary>
   /// Type of object.
   /// </summary>
   public enum IAPType
   {
      /// <summary>
      /// Object of type <code>IAPCurrency</code>.
      /// </summary>
      Currency = 0,

      /// <summary>
      /// Object of type <code>IAPInventory</code>.
      /// </summary>
      Inventory = 1,

      /// <summary>
      /// Object of type <code>IAPAbility</code>.
      /// </summary>
      Ability = 2,

      /// <summary>
      /// Object of type <code>IAPGameLevel</code>.
      /// </summary>
      GameLevel = 3,

      /// <summary>
      /// Object of type <code>IAPInAppPurchase</code>.
      /// </summary>
      InAppPurchase = 4
   }
}
