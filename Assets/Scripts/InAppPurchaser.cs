/*
 * Sets up Unity IAP once per process and sells five consumable products. It also turns each
 * completed purchase into in-game currency plus flags stored in PlayerPrefs. Awake starts
 * initialization, and the asynchronous OnInitialized callback fills the static controller
 * references. BuyProductID and RestorePurchase check those references before they do anything.
 * Purchase results arrive later through the IStoreListener callbacks: ProcessPurchase grants the
 * rewards and OnPurchaseFailed only logs.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchaser : SingletonMonoBehaviour<InAppPurchaser>, IStoreListener
{
    /// <summary>
    /// Static, so the references survive even if another instance of this component is created;
    /// they stay null until OnInitialized runs.
    /// </summary>
    static IStoreController storeController;        //유니티 인앱 컨트롤
    static IExtensionProvider extensionProvider;     //애플 인앱 컨트롤  

    public const string dia1 = "dia1";
    public const string dia2 = "dia2";
    public const string dia3 = "dia3";
    public const string dia4 = "dia4";
    public const string adskip = "adskip";
    static System.Action<bool> wn;

    void Awake()
    {
        // Keeps this listener alive across scene changes so purchase callbacks still have a
        // receiver.
        DontDestroyOnLoad(this);
        InitializePurchasing();
    }


    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return storeController != null && extensionProvider != null;
    }
    public void InitializePurchasing()
    {
        // Repeated calls after a successful init do nothing; before init completes they start
        // another initialization.
        if (IsInitialized())
        {
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);


        // Each product uses the same identifier on both the Apple and Google stores.
        builder.AddProduct(dia1, ProductType.Consumable, new IDs
        {
            { dia1, "AppleAppStore" },
            { dia1, "GooglePlay" },
        });

        builder.AddProduct(dia2, ProductType.Consumable, new IDs
        {
            { dia2, "AppleAppStore" },
            { dia2, "GooglePlay" },
        });

        builder.AddProduct(dia3, ProductType.Consumable, new IDs
        {
            { dia3, "AppleAppStore" },
            { dia3, "GooglePlay" },
        });

        builder.AddProduct(dia4, ProductType.Consumable, new IDs
        {
            { dia4, "AppleAppStore" },
            { dia4, "GooglePlay" },
        });

        builder.AddProduct(adskip, ProductType.Consumable, new IDs
        {
            { adskip, "AppleAppStore" },
            { adskip, "GooglePlay" },
        });

        // Asynchronous: the result comes back through OnInitialized or OnInitializeFailed, not
        // from this call.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Only starts the store flow; rewards are granted later in ProcessPurchase, and any failure
    /// here is logged rather than thrown to the caller.
    /// </summary>
    public void BuyProductID(string productId)
    {

        try
        {
            if (IsInitialized())
            {
                Product product = storeController.products.WithID(productId);
                // An id not listed in InitializePurchasing gives no product and ends in the log
                // branch below.
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    storeController.InitiatePurchase(product);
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
        catch (System.Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    public void RestorePurchase()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restoring runs only on Apple platforms; on other platforms nothing happens apart from
        // the log line.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = extensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController sc, IExtensionProvider ep)
    {
        Debug.Log("OnInitialized : PASS");

        // Overall Purchasing system, configured with products for this application.
        storeController = sc;
        // Store specific subsystem, for accessing device-specific store features.
        extensionProvider = ep;
    }

    public void OnInitializeFailed(InitializationFailureReason reason)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + reason);
    }

    /// <summary>
    /// Grants rewards by product id. Every "dia" product adds rubies (200, 1200, 2500 or 7000) and
    /// also sets the ad-pack flags that remove the banner. adskip adds 100 dia, hides the shop's
    /// ad-skip button and sets AD_SKIP, which UnityAdsRewarded checks.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

        switch(args.purchasedProduct.definition.id)
        {
            case dia1:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(200);
                PlayerPrefs.SetString("AD_PACK", "BUY");
                PlayerPrefs.SetString("DISABLE_BANNER", "BUY");
                PlayerPrefs.SetString("DISABLE_ADMOB", "BUY");
                SingletonMonoBehaviour<AdmobBannerScript>.Instance.Disable();
                break;
            case dia2:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(1200);
                PlayerPrefs.SetString("AD_PACK", "BUY");
                PlayerPrefs.SetString("DISABLE_BANNER", "BUY");
                PlayerPrefs.SetString("DISABLE_ADMOB", "BUY");
                SingletonMonoBehaviour<AdmobBannerScript>.Instance.Disable();
                break;
            case dia3:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(2500);
                PlayerPrefs.SetString("AD_PACK", "BUY");
                PlayerPrefs.SetString("DISABLE_BANNER", "BUY");
                PlayerPrefs.SetString("DISABLE_ADMOB", "BUY");
                SingletonMonoBehaviour<AdmobBannerScript>.Instance.Disable();
                break;
            case dia4:
                SingletonMonoBehaviour<GameOption>.Instance.AddRuby(7000);
                PlayerPrefs.SetString("AD_PACK", "BUY");
                PlayerPrefs.SetString("DISABLE_BANNER", "BUY");
                PlayerPrefs.SetString("DISABLE_ADMOB", "BUY");
                SingletonMonoBehaviour<AdmobBannerScript>.Instance.Disable();
                break;
            case adskip:
                SingletonMonoBehaviour<GameOption>.Instance.AddDia(100);
                SingletonMonoBehaviour<ShopBtnUI>.Instance.DisableAdSkip();
                PlayerPrefs.SetString("AD_SKIP", "BUY");
                PlayerPrefs.SetString("AD_PACK", "BUY");
                PlayerPrefs.SetString("DISABLE_BANNER", "BUY");
                PlayerPrefs.SetString("DISABLE_ADMOB", "BUY");
                SingletonMonoBehaviour<AdmobBannerScript>.Instance.Disable();
                break;
        }
        // Runs for any id, including ones the switch does not match, so an unknown product still
        // plays the sound and is reported complete.
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("itemGet");
        PlayerPrefs.Save();
        // Complete tells Unity IAP the purchase is finished, so it is not delivered again on the
        // next launch.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
