/*
 * Runs in-app purchases through Unity IAP: after a two-second delay it registers the diamond,
 * credit and promotion product IDs from the shop data as consumables, then starts the store and,
 * once the store is ready, copies localized prices into the shop data. Each completed purchase
 * becomes a JSON receipt holding the product, price, currency and quantity. That receipt is added
 * to the stash's pending list, checked locally with the cross-platform validator, and then sent to
 * the backend through DashboardManager. A backend reply containing "error" schedules another
 * attempt a few seconds later. Any other reply removes the receipt from the pending list and, when
 * inAppValid is 1, grants the pack contents or currency and syncs. Receipts still pending when
 * Start runs go through the same path once the validator exists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Events;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Shop;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

/// <summary>
/// Registered as the IStoreListener in UnityPurchasing.Initialize, so the store calls
/// OnInitialized, OnInitializeFailed, ProcessPurchase and OnPurchaseFailed on this component.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Assigned only in OnInitialized; IsInitialized checks it together with storeExtensions, so
    /// purchase and restore requests are refused until the store has reported success.
    /// </summary>
    private IStoreController storeController;
    private IExtensionProvider storeExtensions;

    /// <summary>
    /// Assigned in Awake, so other components can reach the manager before any Start method runs; a
    /// later Awake on another IAPManager would replace it.
    /// </summary>
    public static IAPManager instance;
    /// <summary>
    /// Created in Start after the initial wait; validateInAppPurchase calls it, so receipt checks
    /// require Start to have reached that assignment first.
    /// </summary>
    CrossPlatformValidator validator;

    /// <summary>
    /// Kept as a field because InitializePurchasing creates it and InitializeConsumableProducts
    /// fills it, and both must finish before UnityPurchasing.Initialize consumes it.
    /// </summary>
    ConfigurationBuilder builder;
    /// <summary>
    /// Holds the receipt object built by the most recent ProcessPurchase call and is replaced on
    /// every purchase.
    /// </summary>
    internal IAPValidation myITunesPurchaseReceipt;
    /// <summary>
    /// True from the moment a retry coroutine starts until OnInAppValidationSuccess finishes
    /// granting a purchase.
    /// </summary>
    bool isRecheckingfraud = false;
    /// <summary>
    /// Set when local validation rejects a receipt or the backend reply contains "error"; cleared
    /// only after a validated purchase has been granted.
    /// </summary>
    bool fraudDetectionFailed = false;


    GameObject fbpopUp;

    /// <summary>
    /// After OnInitialized this holds the price string of the last product in the store's list,
    /// because overWriteAllPriceForUI overwrites it once per product.
    /// </summary>
    internal string localizedPriceString;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Start is a coroutine, so the two-second wait does not block the frame; shop and promotion
    /// data are read only after that wait.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        // Skips initialization when the store callbacks have already delivered a controller.
        if (storeController == null)
        {
            InitializePurchasing();
        }
        // The validator checks Google Play and Apple receipts against this app's bundle
        // identifier; it has to exist before the pending receipts below are replayed.
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),
            Application.bundleIdentifier);

        // Check if previous Data validation has remained due to network issue 
        CheckInAppFraudDetectionRemain();
    }

    /// <summary>
    /// Replays every receipt still in notValidedPurchases, for example one added by ProcessPurchase
    /// whose backend call never got a reply without "error".
    /// </summary>
    void CheckInAppFraudDetectionRemain()
    {
        List<string> purchases = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notValidedPurchases;
        for (int receipt = 0; receipt < purchases.Count; receipt++)
        {
            RunFraudDetection(purchases[receipt]);
        }
    }
    /// <summary>
    /// Products have to be added to the builder before UnityPurchasing.Initialize is called; the
    /// store later answers through OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());


        InitializeConsumableProducts();

        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Registers every diamond item, every credit item and every promotional pack ID as Consumable,
    /// so each can be bought again; for example 4 diamond items, 3 credit items and 2 promotions
    /// give 9 AddProduct calls.
    /// </summary>
    void InitializeConsumableProducts()
    {
        // A currency type that is missing from the shop data yields a count of 0 from
        // ReturnShopData, so its loop adds nothing.
        int shopCatDataCount = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.DIAMONDS);
        for (int i = 0; i < shopCatDataCount; i++)
        {
            builder.AddProduct(ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i).Product_ID, ProductType.Consumable);
        }

        int shopCreditCatCount = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.CREDS);
        for (int i = 0; i < shopCreditCatCount; i++)
        {
            builder.AddProduct(ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i).Product_ID, ProductType.Consumable);
        }
        // When the promotions array is null, no promotion product is registered, and
        // PurchesProduct later finds none of those IDs in the catalog.
        PromotionalPopUpData[] promotionData = ClassReferencesData.instance.promotionsData.PromotionalPopUpData;
        if (promotionData != null)
        {
            Debug.Log("all promotions not null");
            for (int i = 0; i < promotionData.Length; i++)
            {
                builder.AddProduct(promotionData[i].PromoProductId, ProductType.Consumable);
                Debug.Log("****** : " + promotionData[i].PromoProductId);
            }
        }
        else
        {
            Debug.Log("all promotions null");
        }
    }


    /// <summary>
    /// Both references are assigned together in OnInitialized, so either one being null means the
    /// store is not ready yet.
    /// </summary>
    bool IsInitialized()
    {
        return storeController != null && storeExtensions != null;
    }


    /// <summary>
    /// Looks the ID up in the initialized catalog and starts the store's purchase flow; the outcome
    /// arrives later through ProcessPurchase or OnPurchaseFailed, while unknown or unavailable
    /// products are only logged.
    /// </summary>
    public void PurchesProduct(string _productId)
    {
        if (IsInitialized())
        {
            Product product = storeController.products.WithID(_productId);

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
            UILogs.instance.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// Restores only on iPhone and macOS players through the Apple extension; restored transactions
    /// come back through ProcessPurchase, and the callback here only reports whether the restore
    /// request itself ran.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            UILogs.instance.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            UILogs.instance.Log("RestorePurchases started ...");

            var apple = storeExtensions.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) =>
            {
                UILogs.instance.Log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            UILogs.instance.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    /// <summary>
    /// Stores the controller and extensions first, because IsInitialized depends on both, and then
    /// copies the store's localized prices into the shop data for display.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeExtensions = extensions;
        overWriteAllPriceForUI(storeController);
    }

    /// <summary>
    /// Whatever the reason, the store references stay null, so IsInitialized remains false and
    /// later purchase or restore calls are refused with a log message.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                break;
            default:
                break;
        }
        UILogs.instance.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Builds the receipt the backend expects and hands it to RunFraudDetection; currency is
    /// granted only later, after the backend answers. Complete is returned in every case, including
    /// when the try block throws, so retries depend on the copy kept in notValidedPurchases rather
    /// than on the store delivering the purchase again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Stays "0" for promotion packs, whose product IDs match neither currency list below.
        string numberofDiamonds = "0";
        try
        {
            int shopDiamondDataCount = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.DIAMONDS);
            // Both loops run to the end without breaking, and a credit match also writes
            // numberofDiamonds, so the variable carries the quantity for either currency; for
            // example, a credit item with Value 500 gives "500".
            for (int i = 0; i < shopDiamondDataCount; i++)
            {
                if (string.Equals(args.purchasedProduct.definition.id, ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i).Product_ID, StringComparison.Ordinal))
                {
                    double itemData = ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i).Value;
                    numberofDiamonds = itemData.ToString();
                }
            }

            int shopCreditDataCount = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.CREDS);
            for (int i = 0; i < shopCreditDataCount; i++)
            {
                if (string.Equals(args.purchasedProduct.definition.id, ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i).Product_ID, StringComparison.Ordinal))
                {
                    double itemData = ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i).Value;
                    numberofDiamonds = itemData.ToString();
                }
            }
            string receipt = args.purchasedProduct.receipt;


            // Purchase details are filled in first, then FromJsonOverwrite overlays the fields of
            // the store's unified receipt (such as Payload and TransactionID); any field present
            // in both takes the store's value.
            myITunesPurchaseReceipt = new IAPValidation();
            myITunesPurchaseReceipt.product_id = args.purchasedProduct.definition.id;
            myITunesPurchaseReceipt.amount = args.purchasedProduct.metadata.localizedPrice.ToString();
            myITunesPurchaseReceipt.currency = args.purchasedProduct.metadata.isoCurrencyCode;
            myITunesPurchaseReceipt.quantity = numberofDiamonds;
            JsonUtility.FromJsonOverwrite(receipt, myITunesPurchaseReceipt);
            // Re-serializing merges the store fields and the purchase details into one JSON
            // string; validateInAppPurchase and OnInAppValidationSuccess parse this same string
            // again later.
            receipt = JsonUtility.ToJson(myITunesPurchaseReceipt);




            Debug.Log("receipt: " + receipt);
            Debug.Log("payload: " + myITunesPurchaseReceipt.Payload);

            // The receipt is added before any validation, so if no successful backend reply
            // arrives, the next Start replays it; List.Remove later matches by string equality, so
            // the exact same string must be passed back.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notValidedPurchases.Add(receipt);



            Debug.Log("Data hit: " + receipt);

            // Any exception in the block above is logged and swallowed, so a purchase that fails
            // here is still reported to the store as complete.
            RunFraudDetection(receipt);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }


        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Waits three seconds and the end of a frame, then reruns the whole check, including local
    /// validation; every reply containing "error" schedules another pass, so attempts continue
    /// until a different reply arrives or validation rejects the receipt.
    /// </summary>
    IEnumerator RecheckFraudDetection(string receipt)
    {
        Debug.Log("--RecheckFraudDetection");
        isRecheckingfraud = true;
        yield return new WaitForSeconds(3f);
        yield return new WaitForEndOfFrame();
        RunFraudDetection(receipt);
    }

    /// <summary>
    /// Checks the receipt in two stages: a local signature and product-ID check, then the backend's
    /// SaveInAppOrder. Only a backend reply whose inAppValid is 1 leads to granting.
    /// </summary>
    public void RunFraudDetection(string receipt)
    {
        bool validPurchase = validateInAppPurchase(receipt);

        if (validPurchase)
        {
            DashboardManager.Instance.SaveInAppOrder(receipt, (result) =>
            {
                Debug.Log("Data : " + result);
                // The reply is lower-cased before the search, so "Error" or "ERROR" anywhere in it
                // also counts as a failed request and triggers a retry.
                if (result.ToString().ToLower().Contains("error"))
                {
                    fraudDetectionFailed = true;
                    // Internet issue or request fail 
                    StartCoroutine(RecheckFraudDetection(receipt));
                }
                else
                {
                    Debug.Log("receipt count before: " + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notValidedPurchases.Count);


                    // The receipt leaves the pending list as soon as the backend answers without
                    // "error" and before inAppValid is read, so a reply with inAppValid other than
                    // 1 is not retried.
                    DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notValidedPurchases.Remove(receipt);
                    Debug.Log("receipt count after: " + DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notValidedPurchases.Count);


                    JSONObject response = new JSONObject(result);
                    // A string value prints with its surrounding quotes; trimming them lets both a
                    // quoted "1" and a bare 1 parse to 1.
                    string isvalid = response.GetField("inAppValid").ToString().Trim(new Char[] { '"' });

                    int valid_inApp = Int32.Parse(isvalid);

                    if (valid_inApp == 1)
                    {
                        // Grants the contents first, then clears the failure flag, then closes the
                        // loading screen and runs the post-purchase UI.
                        OnInAppValidationSuccess(receipt);
                        fraudDetectionFailed = false;
                        OnInPurchaseSuccessful();
                    }
                    else
                    {
                        Debug.Log("Fail to buy");
                    }
                }
            });
        }
        else
        {

            // A receipt rejected locally is dropped without contacting the backend, so it is
            // neither granted nor replayed on the next start.
            fraudDetectionFailed = true;

            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.notValidedPurchases.Remove(receipt);
        }
    }
    /// <summary>
    /// validator.Validate throws IAPSecurityException when the signature check fails; otherwise the
    /// purchase counts as valid only if one of the returned receipts has the same productID as the
    /// product_id in the JSON. For example, a signed receipt for "gems_100" wrapped in JSON naming
    /// "gems_500" finds no match and returns false.
    /// </summary>
    private bool validateInAppPurchase(string receipt)
    {
        bool validPurchase = true;
        Debug.Log("validPurchase:");
        try
        {

            var result = validator.Validate(receipt);
            Debug.Log("validPurchase:result" + result);

            IAPValidation data = new IAPValidation();
            JsonUtility.FromJsonOverwrite(receipt, data);
            bool productMatched = false;

            foreach (IPurchaseReceipt productReceipt in result)
            {
                // Google Play receipts are only logged here; the decision rests on the product-ID
                // match below.
                GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
                if (null != google)
                {
                    Debug.Log("InApp purchase date:" + google.purchaseState +
                        " purchase token:" + google.purchaseToken);
                }
                if (string.Equals(productReceipt.productID, data.product_id, StringComparison.Ordinal))
                {
                    productMatched = true;
                }
            }

            if (!productMatched)
            {
                Debug.Log("Invalid receipt, not unlocking content");
                validPurchase = false;
            }


        }
        catch (IAPSecurityException)
        {
            Debug.Log("Invalid receipt, not unlocking content");
            validPurchase = false;

        }
        return validPurchase;
    }
    /// <summary>
    /// Grants a validated purchase by its product_id. It checks promotion packs first (starter or
    /// country), then diamond items, then credit items, and each grant sends
    /// sendIapBenefitsConfirmation with the product and transaction IDs. The promotion loop stops
    /// at the first handled pack, but the diamond and credit loops still run afterwards and grant
    /// only if the same ID also appears there.
    /// </summary>
    public void OnInAppValidationSuccess(string receipt)
    {
        string prodid = string.Empty;
        string tranid = string.Empty;

        IAPValidation data = new IAPValidation();
        JsonUtility.FromJsonOverwrite(receipt, data);
        prodid = data.product_id;
        tranid = data.TransactionID;
        Debug.LogError("Transtion id " + tranid);
        Debug.LogError("prod id " + prodid);

        PromotionalPopUpData[] promotionData = ClassReferencesData.instance.promotionsData.PromotionalPopUpData;
        if (promotionData != null)
        {
            Debug.Log("all promotions not null");
            for (int i = 0; i < promotionData.Length; i++)
            {
                if (string.Equals(data.product_id, promotionData[i].PromoProductId, StringComparison.Ordinal))
                {
                    Debug.Log("****** : " + promotionData[i].promotionID);

                    PromotionalPopUpData prom = null;
                    try
                    {
                        // Marks the matching promotion as claimed in the profile and syncs it; an
                        // exception here is logged and does not stop the grant below.
                        getPromotionsData(data.product_id, out prom);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("Getpromotion Exception" + e.Message);
                    }

                    // Starter pack
                    if (promotionData[i].promotionID == Packtype.StarterPack.ToString())
                    {
                        float diamondCount;
                        // TryParse leaves 0 when the text is not a number, so an unparsable
                        // Diamonds or Coins entry grants nothing for that currency.
                        float.TryParse(promotionData[i].Diamonds, out diamondCount);

                        DashboardProfile.Instance.AddDiamond(diamondCount, 3f);

                        float coinCount;
                        float.TryParse(promotionData[i].Coins, out coinCount);

                        DashboardProfile.Instance.AddCoins(coinCount, 3f);

                        DashboardManager.Instance.AnalyticsClaimEvent("STARTERPACK_BALL", Currency.SOFTCURRENCY.ToString().ToUpper(), coinCount.ToString());
                        DashboardManager.Instance.AnalyticsClaimEvent("STARTERPACK_BALL", Currency.HARDCURRENCY.ToString().ToUpper(), diamondCount.ToString());
                        DashboardManager.Instance.AnalyticsClaimEvent("STARTERPACK_BALL", "BALL", promotionData[i].ball_Name);
                        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null)
                        {

                            Debug.Log("come it  to Add " + promotionData[i].tShirtId);

                            #region remove State promo pack immediatle
                            // The branch depends on PromoPackManager's countOfChild: with 2 or
                            // more only the CanadaPack(Clone) child is searched for, and with
                            // exactly 1 only StarterPack(Clone); errors are logged so the
                            // completion call below still runs.
                            try
                            {
                                if (PromoPackManager.instance && PromoPackManager.instance.countOfChild > 1 && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null)
                                {
                                    if (ParticlesController.instance.gameObject.transform.FindChild("CanadaPack(Clone)"))
                                    {
                                        Destroy(ParticlesController.instance.gameObject.transform.FindChild("CanadaPack(Clone)").gameObject);
                                    }
                                }
                                else if (PromoPackManager.instance && PromoPackManager.instance.countOfChild > 0 && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack != null)
                                {
                                    if (ParticlesController.instance.gameObject.transform.FindChild("StarterPack(Clone)"))
                                    {
                                        Destroy(ParticlesController.instance.gameObject.transform.FindChild("StarterPack(Clone)").gameObject);
                                    }

                                }
                            }
                            catch (Exception e)
                            {
                                Debug.Log(e);
                            }
                            #endregion

                            #region change state promo pack to completed
                            Debug.LogError("come it  to Add " + promotionData[i].tShirtId);
                            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPack.GetComponent<StarterPackManager>().OnPurchasCompleted();
                            #endregion
                        }

                        // When the starter pack popup is open, the shop notification is refreshed,
                        // the particle-close event is raised, and the popup is told the purchase
                        // completed.
                        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPackPopUp != null)
                        {
                            Debug.LogError("come it  to Add " + promotionData[i].tShirtId);
                            CheckShopNotification.instance.ShopNotification();
                            EventManager.ParticleDestroyOnClosed();
                            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.starterPackPopUp.GetComponent<StarterPopUpManager>().OnPurchasCompleted();
                        }


                        // Adds the pack's ball to the stash; OnPackBallPurchased works out the
                        // ball type from the name itself.
                        OnPackBallPurchased(promotionData[i].ballType, promotionData[i].ball_Name);

                        sendIapBenefitsConfirmation(prodid, tranid);

                        // Ends the promotion search once a starter pack has been granted.
                        break;
                    }
                    // Country pack
                    else if (promotionData[i].promotionID == Packtype.CountryPack.ToString())
                    {
                        // A country pack grants its clothes item and its ball, but no currency.
                        DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.itemPurchased.Add(promotionData[i].clothesID);
                        DashboardManager.Instance.AnalyticsClaimEvent("CANADAPACK_BALL", "BALL", promotionData[i].ball_Name);
                        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack != null)
                        {
                            Debug.Log("come it  to Add " + promotionData[i].tShirtId);

                            #region remove State promo pack immediatle

                            try
                            {
                                if (PromoPackManager.instance && PromoPackManager.instance.countOfChild > 1 && ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack != null)
                                {
                                    if (ParticlesController.instance.gameObject.transform.FindChild("CanadaPack(Clone)"))
                                    {
                                        Destroy(ParticlesController.instance.gameObject.transform.FindChild("CanadaPack(Clone)").gameObject);
                                    }
                                }
                                else if (PromoPackManager.instance && PromoPackManager.instance.countOfChild > 0 && ParticlesController.instance.gameObject.transform.FindChild("StarterPack(Clone)"))
                                {
                                    Destroy(ParticlesController.instance.gameObject.transform.FindChild("StarterPack(Clone)").gameObject);
                                }
                            }
                            catch (Exception e)
                            {
                                Debug.Log(e);
                            }

                            #endregion

                            #region change state promo pack to completed
                            Debug.Log("come it  to Add " + promotionData[i].tShirtId);
                            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPack.GetComponent<CountryPopUpManager>().OnPurchasCompleted();
                            #endregion
                        }
                        if (ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp != null)
                        {
                            Debug.Log("come it  to Add " + promotionData[i].tShirtId);

                            DashboardProfile.Instance.ShowDashboardElements(false, true, false, false, false, false, false, false);
                            ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.countryPackPopUp.GetComponent<CountryPopUpManager>().OnPurchasCompleted();
                        }

                        OnPackBallPurchased(promotionData[i].ballType, promotionData[i].ball_Name);

                        sendIapBenefitsConfirmation(prodid, tranid);

                        // Ends the promotion search once a country pack has been granted.
                        break;
                    }
                }
            }
        }

        // The first diamond item with this product ID grants its Value as a float; for example
        // Value 100 leads to AddDiamond(100, 3f), and break stops the search at that match.
        int shopCatDataCount = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.DIAMONDS);
        for (int i = 0; i < shopCatDataCount; i++)
        {
            if (string.Equals(data.product_id, ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i).Product_ID, StringComparison.Ordinal))
            {
                var amount = ShopManager._instance.ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i).Value;
                DashboardProfile.Instance.AddDiamond((float)amount, 3f);
                sendIapBenefitsConfirmation(prodid, tranid);
                Debug.Log("Value To Be print" + ShopManager._instance.ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.DIAMONDS, i).Value);
                break;
            }
        }
        // Credit items are matched the same way and grant their Value through AddCoins with 5f as
        // the second argument.
        int catCreditCatCount = ReturnShopData<int>(shopDataRetType.shopCategoryItemCount, ShopItemType.CREDS);
        for (int i = 0; i < catCreditCatCount; i++)
        {
            if (string.Equals(data.product_id, ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i).Product_ID, StringComparison.Ordinal))
            {
                var amount = ShopManager._instance.ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i).Value;

                DashboardProfile.Instance.AddCoins((float)amount, 5f);
                sendIapBenefitsConfirmation(prodid, tranid);
                Debug.Log("Value To Be print" + ShopManager._instance.ReturnShopData<ShopCategoryData>(shopDataRetType.shopCategoryItemData, ShopItemType.CREDS, i).Value);
                break;
            }
        }

        // Runs after every validated purchase, even when no list matched the product ID, so the
        // profile is always synced afterwards.
        isRecheckingfraud = false;
        ApplicationManager.instance.SyncAll();
    }

    /// <summary>
    /// The confirmation is sent once; its result is only logged and failures are not retried.
    /// </summary>
    void sendIapBenefitsConfirmation(string verifiedProdId, string verifiedTransId)
    {
        Debug.Log("--sendIapBenefitsConfirmation " + verifiedProdId + " " + verifiedTransId);
        DashboardManager.Instance.ConfirmIapBenefit(verifiedProdId, verifiedTransId, (string result) =>
        {
            Debug.LogError("--In app benefits confirmation status " + result);
        });
    }
    /// <summary>
    /// Finds the ball's type and its index within that type's list by name, then builds the MyBall
    /// from ballDatabase entry 0 for Basic balls or entry 1 for Pro balls. A ball already owned is
    /// not added again, and any other type adds nothing. The dashboard data is saved in every case.
    /// </summary>
    public void OnPackBallPurchased(BallType type, string ball_Name)
    {
        BallType bType = MyBag.instance.GetBallTypeForPromoPack(ball_Name);
        int indexOfBallForPromo = MyBag.instance.GetBallIndexInList(bType, ball_Name);
        MyBall ball = new MyBall();
        if (bType == BallType.Basic)
        {
            ball.chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[indexOfBallForPromo].fullCharge;
            ball.ballName = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[indexOfBallForPromo].ballNameText;
            ball.ballType = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[indexOfBallForPromo].ballType.ToString();
            ball.autoRecharge = "N";
            if (!MyBag.instance.isBallAvailableInDashboard(bType.ToString(), ball_Name))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Add(ball);
                ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.SelectBallTierForUser(bType, ball_Name);
                if (BuyBalls.instance.myBagContants.transform.childCount != 0)
                    MyBag.instance.GenerateMyBagForShop(bType, ball_Name, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count - 1, 0);

                Debug.Log("Starter pack added " + ball.ballName);
            }
        }
        else if (bType == BallType.Pro)
        {

            ball.chargeRemaining = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[indexOfBallForPromo].fullCharge;
            ball.ballName = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[indexOfBallForPromo].ballNameText;
            ball.ballType = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[indexOfBallForPromo].ballType.ToString();
            ball.autoRecharge = "N";
            if (!MyBag.instance.isBallAvailableInDashboard(bType.ToString(), ball_Name))
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Add(ball);
                ClassReferencesGamePlayModel.instance.ballUpgradeControllerScript.SelectBallTierForUser(bType, ball_Name);
                if (BuyBalls.instance.myBagContants.transform.childCount != 0)
                    MyBag.instance.GenerateMyBagForShop(bType, ball_Name, DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.myBalls.Count - 1, 0);
                Debug.Log("Starter pack added " + ball.ballName);
            }
        }


        DashboardManager.Instance.dashboardInfo.save(false);
    }

    /// <summary>
    /// In C#, &amp;&amp; binds tighter than ||, so the panel is considered when the user is not
    /// logged in to Facebook, no game is running and the arena screen is not showing, or whenever
    /// the shop screen is active; the inner FB.IsLoggedIn check then leaves out logged-in users in
    /// the shop case.
    /// </summary>
    public void OnInPurchaseSuccessful()
    {
        LoadingScreen.instance.OffLoading();
        if (!FacebookManager.Instance.IsFBLoggedIn() &&
            GameManager.CreateFactory().GetGameState() != GameModel.GameState.GameRunning &&
             DashboardProfile.Instance.uiscreen != DashboardProfile.UIScreen.ArenaScreen ||
             ShopScreen.instance.gameObject.activeSelf)
        {
            if (!FB.IsLoggedIn)
            {
                StartCoroutine(ShowFaceBookPanel());
                Debug.Log("Facebook panel");
            }
        }


        // Closes the not-enough-coins-and-diamonds popup if one exists, since the purchase may
        // have covered the shortfall.
        if (ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager != null)
        {
            ClassReferencesUIModel.instance.notEnoughCoinsAndDimondManager.OnClose();
        }
    }

    /// <summary>
    /// Waits four seconds, then creates the Facebook login popup under the popup canvas;
    /// SetAsLastSibling puts it after its siblings so it draws above them.
    /// </summary>
    IEnumerator ShowFaceBookPanel()
    {
        yield return new WaitForSeconds(4f);
        fbpopUp = ObjectGenerator.GenerateUI("UI/LoginWithFB");
        fbpopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
        fbpopUp.transform.SetAsLastSibling();
        fbpopUp.SetActive(true);
    }
    /// <summary>
    /// Hides the loading screen so the UI leaves its waiting state after a failed or cancelled
    /// purchase.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.LogError("Comes here");
        LoadingScreen.instance.OffLoading();
        Debug.LogError("Comes here 3 ");
    }
    /// <summary>
    /// Sends each product's store-specific ID, not the generic product ID, with its localized
    /// price, so ClassReferencesData has to key prices by the store-specific ID; nothing is sent
    /// while ClassReferencesData.instance is null.
    /// </summary>
    private void overWriteAllPriceForUI(IStoreController controller)
    {
        int numProducts = controller.products.all.Length;
        for (int i = 0; i < numProducts; i++)
        {
            string prodId = controller.products.all[i].definition.storeSpecificId;
            localizedPriceString = controller.products.all[i].metadata.localizedPriceString;
            if (ClassReferencesData.instance != null)
            {
                ClassReferencesData.instance.updatePriceFromiTunes(prodId, controller.products.all[i].metadata.localizedPriceString);
            }
        }
    }
    /// <summary>
    /// Finds the first promotion with this product ID, sets HasClaimed to "1" on every
    /// PromotionsInfo entry with the same promotion ID, and calls syncPromoDetails for every entry,
    /// matched or not. When nothing matches, index stays 0 and the first promotion is returned; an
    /// empty array throws, and OnInAppValidationSuccess catches that.
    /// </summary>
    private void getPromotionsData(string id, out PromotionalPopUpData promotions)
    {
        PromotionalPopUpData[] prom = ClassReferencesData.instance.promotionsData.PromotionalPopUpData;
        int index = 0;

        for (int i = 0; i < prom.Length; i++)
        {
            if (prom[i].PromoProductId == id)
            {
                index = i;
                for (int j = 0; j < DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo.Count; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[j].PromotionID == prom[i].promotionID)
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[j].HasClaimed = "1";
                    }
                    Debug.Log("Done1" + j);
                    promotionsInfo promDetails = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo[j];
                    DashboardManager.Instance.syncPromoDetails(promDetails, (result) =>
                    {
                        Debug.Log("Done" + j);
                    });
                }
                break;
            }
        }

        promotions = prom[index];
    }
    /// <summary>
    /// Serves three lookups by itemType: the category object, the item at index within that
    /// category, or the category's item count. Convert.ChangeType returns the object itself when T
    /// is its own type; any conversion error is swallowed and default(T) is returned, so a count
    /// request for a missing category gives 0. In item mode, index must be below the category's
    /// item count, because that access sits outside the try.
    /// </summary>
    public T ReturnShopData<T>(shopDataRetType type, ShopItemType itemType, int index = 0)
    {
        T gems = default(T);
        if (type == shopDataRetType.shopCategory) // Get shop category data
        {
            ShopCategory data = null;
            for (int i = 0; i < ClassReferencesData.instance.shopData.shopData.Length; i++)
            {
                if (ClassReferencesData.instance.shopData.shopData[i].Type == itemType)
                {
                    data = ClassReferencesData.instance.shopData.shopData[i];
                    break;
                }
            }
            try
            {
                gems = (T)Convert.ChangeType(data, typeof(T));
            }
            catch (Exception)
            {

            }
        }
        else if (type == shopDataRetType.shopCategoryItemData) // Get shop category each item data
        {
            ShopCategoryData data = null;
            for (int i = 0; i < ClassReferencesData.instance.shopData.shopData.Length; i++)
            {
                if (ClassReferencesData.instance.shopData.shopData[i].Type == itemType)
                {
                    data = ClassReferencesData.instance.shopData.shopData[i].ShopCatData[index];
                    break;
                }
            }
            try
            {
                gems = (T)Convert.ChangeType(data, typeof(T));
            }
            catch (Exception)
            {

            }
        }
        else if (type == shopDataRetType.shopCategoryItemCount)
        {
            int shopDataCount = 0;
            for (int i = 0; i < ClassReferencesData.instance.shopData.shopData.Length; i++)
            {
                if (ClassReferencesData.instance.shopData.shopData[i].Type == itemType)
                {
                    // This loop has no break, unlike the two lookups above; the count comes from
                    // the last category with a matching type.
                    shopDataCount = ClassReferencesData.instance.shopData.shopData[i].ShopCatData.Length;
                }
            }
            try
            {
                gems = (T)Convert.ChangeType(shopDataCount, typeof(T));
            }
            catch (Exception)
            {

            }

        }

        return gems;
    }
}
