namespace Digicrafts.IAP
{

    /// <summary>
    /// Product types. For each of [consumable](https://docs.unity3d.com/Manual/UnityIAPPurchasingConsumables.html), [non-consumable](https://docs.unity3d.com/Manual/UnityIAPPurchasingNon-Consumables.html),
    /// and [subscription](https://docs.unity3d.com/Manual/UnityIAPSubscriptionProducts.html) products, Unity IAP tracks a different kind of data 
    /// to manage its entitlement for the customer to access the product.
    /// </summary>
    public enum IAPProductType
    {
        /// <summary>
        /// Consumable products are products users can buy repeatedly. They are not tracked by the app stores
        /// after their purchase. For example, a consumable can be virtual currency, such as gems or coins in
        /// a game. Once consumed (the user having spent or used the currency), the consumers can repurchase 
        /// the currency again in another transaction.
        /// 
        /// Enqueue a consumable product with `IAPManager.Enqueue(productIdentifier)`, to fullfil the purchase, and
        /// finishes the transaction. Once consumed, it no longer appears in the app store transaction history.
        /// Additionally, your application can fetch the transaction history via `IAPManager.FetchTransactionHistory()`
        /// </summary>
        Consumable = 0,

        /// <summary>
        /// Non-Consumable products are products users buy once. The app store tracks these products and provides a
        /// way for users to restore them in case they reinstall the app or switch devices. For example, this could be
        /// an ability, skin, or other user-associated data for content in an application.
        /// 
        /// Enqueue a non-consumable product with `IAPManager.Enqueue(productIdentifier)`, to fullfil the purchase, and
        /// finishes the transaction. Once completed, a customer can restore the purchase via `IAPManager.RestorePurchases()`
        /// </summary>
        NonConsumable = 1,

        /// <summary>
        /// Subscriptions allow customers to access content for a limited duration.
        /// 
        /// Usaully access for a customer is your apps icon or account, and an outward portal for video or data 
        /// or other downloadable content. The customer can continue to access your content for as long as they’re
        /// subscribed. Apps with subscriptions should offer a restoration mechanism.
        /// 
        /// A customer can have one or multiple subscriptions and pay one or multiple subscription fees.
        /// </summary>
        Subscription = 2
    }

    /// <summary>
    /// Store types. Used to hint Apps Store types to `Digicrafts IAP PRO` services.
    /// </summary>
    public enum IAPStoreType
    {
        /// <summary>
        /// Undefined / Not Applicable
        /// </summary>
        All = 0,

        /// <summary>
        /// Usaully use `IAPStore.AppleAppStore` for devices that run iOS, iPadOS, macOS, and tvOS
        /// </summary>
        AppleAppStore = 1,

        /// <summary>
        /// Usaully use `IAPStore.GooglePlayStore` for devices that run Android
        /// </summary>
        GooglePlayStore = 2,

        /// <summary>
        /// Usaully use `IAPStore.AmazonAppStore` for devices that run FireOS
        /// </summary>
        AmazonAppStore = 3
    }

    /// <summary>
    /// Delegate to be invoked when initialization failed.
    /// </summary>
    /// <param name="error">In-App Purchasing initialization error code.</param>
    public delegate void InitializeFailedDelegate(string error);

    /// <summary>
    /// Delegate to be invoked when the initialization is complete successfully and returns the product catalog.
    /// </summary>
    /// <param name="products">Product Catalog.</param>
    public delegate void InitializedDelegate(System.Collections.Generic.Dictionary<string, IAPProduct> products);

    /// <summary>
    /// Delegate to be invoked when a product is successfully purchased.
    /// 
    /// When this is triggered, the purchase was successfully processed by the underlying platform stores.
    /// Your application has to validate the purchase successfully. Once validated, It's your resposibility
    /// to call `Finish()` to confirm the purchase and to finish the payment transaction.
    /// 
    /// Do not call `Finish()` if the fulfilment has failed or cannot be processed at this time.
    /// </summary>
    /// <param name="product">Purchased Product.</param>
    /// <param name="transactionID">Purchased App Store transaction identifier.</param>
    /// <param name="receipt">Product purchase receipt. Raw, encrypted base64 data.</param>
    public delegate void ProcessPurchaseDelegate(IAPProduct product, string transactionID, string receipt);


    /// <summary>
    /// Delegate to be invoked when a product is deferred. For example, requires parent approval via Ask To Buy.
    /// Information to proceed deferred products to be provided by each of the delegated App Stores.
    /// 
    /// `IAPStore.AppleAppStore`
    /// Your application is responsible for managing a backup copy of the payment transaction information in a way that
    /// can survive deletion and reinstallation of the App Stores client application in cases where the payment transaction
    /// is not finished prior to the app’s deletion. The method `Finish()` should not be part of this copy implementation 
    /// as it should only be invoked on valid verified transaction. By keeping a copy of the payment, the app
    /// can check to see if there are any missing pending transactions after invoking `IAPManager.RestoreTransactions()`.
    /// If it misses an expected transaction, the app--or your server--can query your database for the payment’s original
    /// transaction identifier and use that identifier to verify the transaction and deliver the needed content.
    /// </summary>
    /// <param name="product">Deferred Product.</param>
    public delegate void PurchaseDeferredDelegate(IAPProduct product);

    /// <summary>
    /// Delegate to be invoked when a purchase is failed.
    /// When this method is executed it indicates that the purchase process did not or could not complete.
    /// This can happen if the customer cancels the transaction, or does not have an active payment method configured.
    /// </summary>
    /// <param name="product">Purchased Product.</param>
    /// <param name="failureReason">Failed purchase reason. Do not call finish. You may retry the purchase through your UI.</param>
    public delegate void PurchaseFailedDelegate(IAPProduct product, string failureReason);

    /// <summary>
    /// Delegate to be invoked when a purchase is initialed.
    /// </summary>
    /// <param name="product">Transaction to be started.</param>
    public delegate void PurchaseStartDelegate(IAPProduct product);

    /// <summary>
    /// Delegate to be invoked when restore transactions in complete.
    /// </summary>
    /// <param name="success">Indicate if transactions is restored successfully.</param>
    public delegate void TransactionsRestoredDelegate(bool success);
}
