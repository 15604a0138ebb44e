/*
 * Sets up Unity IAP with five consumable coin products and starts purchases of them. Start
 * initializes once, and the store answers asynchronously through OnInitialized, which fills the
 * two static fields that IsInitialized checks. Until that callback runs, every Buy call only logs
 * a failure. Each Buy method passes one product id to BuyProductID, which asks the controller to
 * start the purchase. The outcome returns through ProcessPurchase or OnPurchaseFailed, and
 * ProcessPurchase logs which product was bought.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class IAPmanager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The field is static, so a connection made by one instance stays available to later instances
    /// and scenes. It is set only in OnInitialized.
    /// </summary>
    static IStoreController m_StoreController;
    static IExtensionProvider m_StoreExtensionProvider;

   
    public static string PRODUCT_20_ZCOIN = "zcoin20";
    public static string PRODUCT_50_ZCOIN = "zcoin50";
    public static string PRODUCT_100_ZCOIN = "zcoin100";
    public static string PRODUCT_500_ZCOIN = "zcoin500";
    public static string PRODUCT_1300_ZCOIN = "zcoin1300";

    public static string kProductIDSubscription = "subscription";

    /// <summary>
    /// Awake overwrites this, so it refers to whichever instance awoke most recently.
    /// </summary>
    public static IAPmanager Instance { get; set; }
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Skips setup when an earlier instance already received a controller.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }

    }

    public void InitializePurchasing()
    {
        // Guards against building and initializing a second time once both store fields are set.
        if (IsInitialized())
        {
            return;
        }


        // Every id that is bought later must be added here, or WithID in BuyProductID finds no
        // product.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(PRODUCT_20_ZCOIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_50_ZCOIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_100_ZCOIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_500_ZCOIN, ProductType.Consumable);
        builder.AddProduct(PRODUCT_1300_ZCOIN, ProductType.Consumable);


        // Returns before the store answers, and either OnInitialized or OnInitializeFailed follows
        // later.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {

        // Both fields are assigned together in OnInitialized, so this is false only until that
        // callback has run.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void Buy20Zcoin()
    {
        BuyProductID(PRODUCT_20_ZCOIN);
    }
    public void Buy50Zcoin()
    {
        BuyProductID(PRODUCT_50_ZCOIN);
    }

    public void Buy100Zcoin()
    {
        BuyProductID(PRODUCT_100_ZCOIN);
    }
    public void Buy500Zcoin()
    {
        BuyProductID(PRODUCT_500_ZCOIN);
    }
    public void Buy1300Zcoin()
    {
        BuyProductID(PRODUCT_1300_ZCOIN);
    }


    void BuyProductID(string productId)
    {

        if (IsInitialized())
        {

            // An id that was not registered with the builder yields null here.
            Product product = m_StoreController.products.WithID(productId);


            // A product can exist yet be unavailable, for example when the store did not accept
            // its id.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                // Returns at once, and the result arrives later in ProcessPurchase or
                // OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }

            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }

        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");


        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    /// <summary>
    /// The static fields stay null, so later Buy calls log "Not initialized", and a new instance's
    /// Start tries again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The comparison is ordinal, so ids must match exactly, including case.
        if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_20_ZCOIN, StringComparison.Ordinal))
        {
            Debug.Log("You've just bought 20 Zcoins!");
        }

        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_50_ZCOIN, StringComparison.Ordinal))
        {
            Debug.Log("You've just bought 50 Zcoins!");
        }

        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_100_ZCOIN, StringComparison.Ordinal))
        {
            Debug.Log("You've just bought 100 Zcoins!");
        }

        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_500_ZCOIN, StringComparison.Ordinal))
        {
            Debug.Log("You've just bought 500 Zcoins!");
        }

        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_1300_ZCOIN, StringComparison.Ordinal))
        {
            Debug.Log("You've just bought 1300 Zcoins!");
        }


        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        // Complete tells Unity IAP the transaction is finished, for every id, including
        // unrecognized ones.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {

        // Logs the store-specific id, which can differ from the id used in the builder.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }



}
