namespace Digicrafts.IAP.Pro.Datastore
{
   /// <summary>
   /// Available <code>IAPDatastore</code> type.
   /// </summary> 
   public enum IAPDatastoreType
   {

      /// <summary>
      /// Datastore to save data to Unity's PlayerPref.
      /// </summary>
      PlayerPref = 0,

      /// <summary>
      /// Datastore to save data to a text file. Paging for backup file and theoretically unlimited file size.
      /// </summary>
      TextFile = 1,

      /// <summary>
      /// Datastore to save data to a text file and encrypted by XOR. Paging for backup file and
      /// theoretically unlimited file size.
      /// </summary>
      XORBinaryFile = 2,

      /// <summary>
      /// Datastore to save data to a text file and encrypted by AES. Paging for backup file and
      /// theoretically unlimited file size.
      /// </summary>
      AESEncryptedFile = 3
   }
}
