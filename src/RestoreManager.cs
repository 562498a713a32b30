using UnityEngine;
using Percent.Event;

/// <summary>
/// Grants and records store purchases. isBought is false for a purchase restored from the store:
/// it is recorded again but its money is not granted twice.
/// </summary>
public class RestoreManager : MonoBehaviour
{
    public static RestoreManager Instance = null;

    [SerializeField] private ShopUI shopUI;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void OnBuyNoAds(bool isBought)
    {
        AdManager.instance.isNoAds = true;
        DataLoader.Save(DataLoader.Package.Pack1.ToString(), true);
        if (isBought) GrantPackage(new NoAdsPack());
    }

    public void OnBuySpaceshipPack(bool isBought)
    {
        if (isBought) GrantPackage(new SpaceshipPack());
    }

    public void OnBuyLegendUnitPack(bool isBought)
    {
        if (isBought) GrantPackage(new LegendUnitPack());
    }

    public void OnBuyLegendSpaceshipPack(bool isBought)
    {
        if (isBought) GrantPackage(new LegendSpaceshipPack());
    }

    public void OnBuyNormalCrystalBox(bool isBought)
    {
        if (isBought) new NormalCrystalBox().Buy();
    }

    public void OnBuyRareCrystalBox(bool isBought)
    {
        if (isBought) new RareCrystalBox().Buy();
    }

    public void OnBuyEpicCrystalBox(bool isBought)
    {
        if (isBought) new EpicCrystalBox().Buy();
    }

    public void OnBuyLegendCrystalBox(bool isBought)
    {
        if (isBought) new LegendCrystalBox().Buy();
    }

    public void OnBuyGodCrystalBox(bool isBought)
    {
        if (isBought) new GodCrystalBox().Buy();
    }

    /// <summary>
    /// The money is added without its text; the pack's DoMoneyCountMotion counts it up when the
    /// result panel closes.
    /// </summary>
    private void GrantPackage(Package package)
    {
        MoneyManager.instance.PlusJustFullCash(package.cash);
        MoneyManager.instance.PlusJustFullCoin(package.coin);
    }

    /// <summary>
    /// Asks billing what is owned and records each pack again; product ids as ShopManager buys them.
    /// </summary>
    public void OnRestoreItems()
    {
        int[] owned = MySingleton<IapManager>.Instance.GetOwnedProducts();
        foreach (int productId in owned)
        {
            if (productId == 0) OnBuyNoAds(false);
            else if (productId == 1) OnBuySpaceshipPack(false);
            else if (productId == 2) OnBuyLegendUnitPack(false);
            else if (productId == 3) OnBuyLegendSpaceshipPack(false);
            // Recorded as its purchase records it: package key saved, panel sold out, buy button off.
            if (productId <= 3)
            {
                DataLoader.Save(((DataLoader.Package)productId).ToString(), true);
                shopUI.ShowSoldOutPanel(productId, true);
                shopUI.InActivateBuyPackButton(productId);
            }
        }
        if (owned.Length == 0) shopUI.PlaySpBuyPopUpTextAnim("No purchases to restore");
    }
}
