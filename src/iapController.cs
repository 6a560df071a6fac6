/*
 * Runs Android in-app billing for the store. Start registers eight product IDs and three
 * listeners, then loads the store if the device has network. A successful setup sets iapInit,
 * swaps its own listener for a product-details listener and requests the details. That handler
 * restores owned unlocks into saveData and consumes any coin packs still owned. Purchases set an
 * unlock bit or start consumption, and gold is granted only in the consume handler. The static buy
 * and getPrice serve the store UI and rely on storeController.thisCon.
 */
using UnityEngine;
using System.Text;

public class iapController : MonoBehaviour {

    /// <summary>
    /// The three parts are joined in the order s1, s2, s3 and passed to loadStore. Start and buy
    /// each repeat this join, so both must keep that order.
    /// </summary>
    public const string s1 = "YOUR_LICENSE_KEY_PART_1";
    public const string s2 = "YOUR_LICENSE_KEY_PART_2";
    public const string s3 = "YOUR_LICENSE_KEY_PART_3";

    /// <summary>
    /// This is static so buy can read it without an instance. It turns true only after a successful
    /// billing setup.
    /// </summary>
    public static bool iapInit = false;

    void Start () {

        // Each product ID must be registered before loadStore. The same literal strings are
        // compared in the restore, purchase and consume handlers, so a rename has to be made in
        // every one of them.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("class.nuker");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("class.summoner");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("nation.zentusi");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("nation.mizrak");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("nation.dudorsa");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("coin.100k");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("coin.500k");
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct("coin.4200k");
        
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", OnInitializationCompleted);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", OnTransactionCompleted);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", OnProductConsumed);

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(s1).Append(s2).Append(s3);
            SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(sb.ToString());
        }
    }
	
    /// <summary>
    /// Only a successful setup moves on. On failure this listener stays attached, so a later
    /// loadStore triggered from buy is still handled here.
    /// </summary>
    private void OnInitializationCompleted (CEvent e) {
        var result = e.data as BillingResult;
        if (result.isSuccess) {
            iapInit = true;
            SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener ("on_billing_setup_finished", OnInitializationCompleted);
            SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails ();
        }
    }


    /// <summary>
    /// The listener is removed whether or not the query succeeded. On success, owned unlocks are
    /// re-applied and owned coin packs are consumed, so their gold arrives through
    /// OnProductConsumed.
    /// </summary>
    private void OnRetriveProductsFinised(CEvent e) {
        var result = e.data as BillingResult;
        
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);

        if (result.isSuccess) {
            if (storeController.thisCon != null)
            {
                storeController.thisCon.refresh();
            }
            // Unlock bits in nszmd are: nuker 2, summoner 4, zentusi 8, mizrak 16, dudorsa 32.
            // OR-ing is idempotent, so restoring on every launch changes nothing already set. For
            // example, nszmd 6 stays 6 when nuker is owned again.
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("class.nuker"))
            {
                saveData.nszmd |= 2;
                saveData.snsz();
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("class.summoner"))
            {
                saveData.nszmd |= 4;
                saveData.snsz();
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("nation.zentusi"))
            {
                saveData.nszmd |= 8;
                saveData.snsz();
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("nation.mizrak"))
            {
                saveData.nszmd |= 16;
                saveData.snsz();
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("nation.dudorsa"))
            {
                saveData.nszmd |= 32;
                saveData.snsz();
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("coin.100k"))
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("coin.100k");
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("coin.500k"))
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("coin.500k");
            }
            if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased("coin.4200k"))
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("coin.4200k");
            }
        }
    }

    /// <summary>
    /// Each successful consume increments a per-pack counter in dct: index 0 for 100k, 1 for 500k,
    /// 2 for 4200k. Gold is then paid only for the gap between dct and the matching dctap entry.
    /// </summary>
    private void OnProductConsumed(CEvent e)
    {
        var result = e.data as BillingResult;
        
        if (result.isSuccess)
        {
            if (result.purchase.SKU == "coin.100k")
            {
                saveData.dct[0]++;
                saveData.snsz();
            }
            if (result.purchase.SKU == "coin.500k")
            {
                saveData.dct[1]++;
                saveData.snsz();
            }
            if (result.purchase.SKU == "coin.4200k")
            {
                saveData.dct[2]++;
                saveData.snsz();
            }
            
            // For example, with dct[0] at 3 and dctap[0] at 1, gold rises by 100000 * 2 = 200000
            // and dctap[0] becomes 3. A repeat call adds nothing. All three checks run whatever
            // SKU was consumed.
            if (saveData.dct[0] > saveData.dctap[0])
            {
                saveData.gold += 100000 * (saveData.dct[0] - saveData.dctap[0]);
                saveData.dctap[0] = saveData.dct[0];
            }
            if (saveData.dct[1] > saveData.dctap[1])
            {
                saveData.gold += 500000 * (saveData.dct[1] - saveData.dctap[1]);
                saveData.dctap[1] = saveData.dct[1];
            }
            if (saveData.dct[2] > saveData.dctap[2])
            {
                saveData.gold += 4200000 * (saveData.dct[2] - saveData.dctap[2]);
                saveData.dctap[2] = saveData.dct[2];
            }
            
            storeController.thisCon.loadLabel.turnCompleted();
            storeController.thisCon.refresh();

        }
        else
        {
            storeController.thisCon.loadLabel.turnHidden();
        }
    }


    private void OnInitializationFailed (CEvent e) {
    }

	/// <summary>
	/// Unlock SKUs set their bit and fall through to the UI update. Coin SKUs start consumption and
	/// return early, leaving the loading label for OnProductConsumed to complete or hide.
	/// </summary>
	private void OnTransactionCompleted (CEvent e) {
        var result = e.data as BillingResult;

        if (result.isSuccess) {

            if (result.purchase.SKU == "class.nuker")
            {
                saveData.nszmd |= 2;
                saveData.snsz();
            }
            if (result.purchase.SKU == "class.summoner")
            {
                saveData.nszmd |= 4;
                saveData.snsz();
            }
            if (result.purchase.SKU == "nation.zentusi")
            {
                saveData.nszmd |= 8;
                saveData.snsz();
            }
            if (result.purchase.SKU == "nation.mizrak")
            {
                saveData.nszmd |= 16;
                saveData.snsz();
            }
            if (result.purchase.SKU == "nation.dudorsa")
            {
                saveData.nszmd |= 32;
                saveData.snsz();
            }
            if (result.purchase.SKU == "coin.100k")
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("coin.100k");
                return;
            }
            if (result.purchase.SKU == "coin.500k")
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("coin.500k");
                return;
            }
            if (result.purchase.SKU == "coin.4200k")
            {
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("coin.4200k");
                return;
            }

            storeController.thisCon.loadLabel.turnCompleted();
            storeController.thisCon.refresh();
        }
        else {
            storeController.thisCon.loadLabel.turnHidden();
        }
	}

	private void onRestoreTransactionFailed () {
		storeController.thisCon.loadLabel.turnHidden();
    }

    private void onTransactionFailed(CEvent e) {
        storeController.thisCon.loadLabel.turnHidden();
    }

    /// <summary>
    /// Before setup succeeds, this only retries loadStore when online and returns without buying,
    /// so the player must try again. Otherwise the loading label is shown first, and the result
    /// handlers later complete or hide it.
    /// </summary>
    public static void buy(string id)
    {
        if (!iapInit)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(s1).Append(s2).Append(s3);
                SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(sb.ToString());
            }
            return;
        }
        storeController.thisCon.loadLabel.turnLoading();
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(id);
    }

    /// <summary>
    /// The currency code and price are joined with no separator. Any exception during the lookup or
    /// the property reads yields the text "error".
    /// </summary>
    public static string getPrice(string itemID)
    {
        try
        {
            var product = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(itemID);
            return product.priceCurrencyCode + product.price;
        }
        catch { return "error"; }
    }
}
