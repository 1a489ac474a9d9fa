namespace Digicrafts.IAP.Pro.UI
{

   /// <summary>
   /// A delegate calls when Cancel button is clicked.
   /// </summary>
   public delegate void CancelButtonPressedDelegate (IAPDialog obj);


   /// <summary>
   /// A delegate calls when Confirm button is clicked.
   /// </summary>
   public delegate void ConfirmButtonPressedDelegate (IAPDialog obj);


   /// <summary>
   /// Types of text can be configured in dialog.
   /// </summary>
   public enum IAPTextType
   {
      /// <summary>
      /// Unique short id of the object.
      /// </summary>
      uid = 0,

      /// <summary>
      /// Amount of the object.
      /// </summary>
      amount = 1,

      /// <summary>
      /// Name of the currency.
      /// </summary>
      currency = 2,

      /// <summary>
      /// Price of currency/object.
      /// </summary>
      price = 3,

      /// <summary>
      /// Price with currency.
      /// </summary>
      priceWithCurrency = 4,

      /// <summary>
      /// Tile of object.
      /// </summary>
      title = 5,

      /// <summary>
      /// Description of object.
      /// </summary>
      description = 6
   }
}
