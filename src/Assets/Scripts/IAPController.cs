using UnityEngine;
using UnityEngine.Purchasing;

public class IAPController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Order matters: crystalId 1 to 8 indexes this array as crystalId - 1, and product ids are
    /// "crystal" + amount. For example, crystalId 3 gives crystals[2] = 900, which is "crystal900".
    /// </summary>
    int[] crystals = new int[] { 100, 300, 900, 2500, 5000, 7500, 20000, 50000 };

    IStoreController storeController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < crystals.Length; i++)
        {
            builder.AddProduct("crystal" + crystals[i], ProductType.Consumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// crystalId must be 1 to 8, or the array index throws. The store price line is added only once
    /// initialization has set storeController.
    /// </summary>
    public string GetCrystalInfo(int crystalId)
    {
        string info = GameController.Instance.ConvertStringN0(crystals[crystalId - 1]) + " Crystal";
        if (storeController != null)
        {
            info += "\n" + storeController.products.WithID("crystal" + crystals[crystalId - 1]).metadata.localizedPriceString;
        }
        return info;
    }

    public void BuyCrystal100()
    {
        storeController?.InitiatePurchase("crystal100");
    }

    public void BuyCrystal300()
    {
        storeController?.InitiatePurchase("crystal300");
    }

    public void BuyCrystal900()
    {
        storeController?.InitiatePurchase("crystal900");
    }

    public void BuyCrystal2500()
    {
        storeController?.InitiatePurchase("crystal2500");
    }

    public void BuyCrystal5000()
    {
        storeController?.InitiatePurchase("crystal5000");
    }

    public void BuyCrystal7500()
    {
        storeController?.InitiatePurchase("crystal7500");
    }

    public void BuyCrystal20000()
    {
        storeController?.InitiatePurchase("crystal20000");
    }

    public void BuyCrystal50000()
    {
        storeController?.InitiatePurchase("crystal50000");
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Store the controller before refreshing, so the refreshed entries can read localized
        // prices.
        storeController = controller;
        GameController.Instance.buyCrystalController.RefreshCrystalData();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialize failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // The amount comes from the product id itself, so every id must be "crystal" followed by
        // digits only. For example, "crystal2500" adds 2500.
        int crystal = int.Parse(e.purchasedProduct.definition.id.Replace("crystal", ""));

        var newGadget = Instantiate(GameController.Instance.crystalBoughtPopUpPrefab, GameController.Instance.mainCanvasTransform);
        newGadget.GetComponent<ObjectController>().texts[0].text = "+" + crystal + " Crystal";
        Destroy(newGadget, 5f);

        GameController.Instance.playerDataVO.crystal += crystal;

        GameController.Instance.PlaySoundEffect("Buy");
        GameController.Instance.PlaySoundEffect("GachaponOpen");

        GameController.Instance.RefreshGoldAndCrystal();

        // Save before returning Complete, because Complete tells the store the consumable is
        // finished.
        GameController.Instance.Save();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + product.definition.id + " " + reason);
        if (GameController.Instance.GetCurrentLanguage() == 0)
        {
            GameController.Instance.ShowOkayPopUp("Purchase failed", "The purchase was not completed. No Crystal was added.");
        }
        else if (GameController.Instance.GetCurrentLanguage() == 1)
        {
            GameController.Instance.ShowOkayPopUp("ซื้อไม่สำเร็จ", "การซื้อไม่สำเร็จ ยังไม่ได้รับ Crystal");
        }
    }
}
