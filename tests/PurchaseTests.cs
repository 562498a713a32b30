/*
 * Checks the shop's paid and ad purchases, with IapManager.AnswerPaidForTests choosing whether
 * billing answers paid. Each button's index in PaidButtons is the id the billing log prints. Each
 * test compares granted crystals, coins, pack keys and sold-out panels with the saved values.
 * Later tests add a restart, and a restore run after the save file is deleted.
 */
using System.Linq;
using Percent.Event;
using Xunit;

public class PurchaseTests : StageRunTest
{
    /// <summary>
    /// Order matters: each index is matched to the id in the billing log, and the crystal boxes sit
    /// at 4 to 8.
    /// </summary>
    static readonly string[] PaidButtons =
    {
        "OnClickBuyNoAds", "OnClickBuySpaceshipPack", "OnClickBuyLegendUnitPack", "OnClickBuyLegendSpaceshipPack",
        "OnClickBuyNormalCrystalBox", "OnClickBuyRareCrystalBox", "OnClickBuyEpicCrystalBox",
        "OnClickBuyLegendCrystalBox", "OnClickBuyGodCrystalBox",
    };

    [Fact]
    public void AdCrystalBoxFirstLoadsAVideoThenShowsItAndGivesTen()
    {
        Seed(("Cash", 5));
        Station();
        string first = Do("click ShopManager OnClickBuyAdCrystalBox", "show ShopUI");
        // The first press only loads a video and grants nothing. The second press shows it and
        // adds 10 crystals (5 to 15). The third press must load again, so each loaded video pays
        // once.
        Assert.Contains("[ads] rewarded video loaded", first);
        Assert.Equal("Not ad loaded..\\nplease wait", Text(first, "popUpText"));
        Assert.Equal(5, Saved("Cash"));
        Assert.Contains("[ads] rewarded video shown", Do("click ShopManager OnClickBuyAdCrystalBox"));
        Assert.Equal(15, Saved("Cash"));
        Assert.Contains("[ads] rewarded video loaded", Do("click ShopManager OnClickBuyAdCrystalBox"));
        Assert.Equal(15, Saved("Cash"));
    }

    [Fact]
    public void UnpaidBillingGrantsNothingAndSaysNotAvailable()
    {
        Seed(("Coin", 10), ("Cash", 20));
        Station();
        // While billing answers unpaid, every paid button fails and no pack or unit key is
        // written, so Saved gives -1 for each.
        for (int id = 0; id < PaidButtons.Length; id++)
        {
            string output = Do("click ShopManager " + PaidButtons[id], "show ShopUI");
            Assert.Contains("[billing] buy " + id + " failed", output);
            Assert.Equal("Not available system", Text(output, "popUpText"));
        }
        Assert.Equal((10, 20), (Saved("Coin"), Saved("Cash")));
        Assert.All(new[] { "Pack1", "Pack2", "Pack3", "Pack4", "PurchasedUnit11", "PurchasedUnit12" }, k => Assert.Equal(-1, Saved(k)));
        Assert.False(AdManager.instance.isNoAds);
        Assert.DoesNotContain("soldOutPanel0: shown", Do("show ShopUI"));
    }

    [Fact]
    public void PaidCrystalBoxesGiveTheirCrystalsOnce()
    {
        Station();
        IapManager.AnswerPaidForTests(true);
        // The boxes are bought in PaidButtons order, ids 4 to 8, and the saved total is checked
        // after each, ending at 120 + 650 + 1400 + 4500 + 8000 = 14670. The crystal text is read
        // after a 1 s count-up.
        int[] cash = { 120, 650, 1400, 4500, 8000 };
        int total = 0;
        for (int i = 0; i < cash.Length; i++)
        {
            Assert.Contains("[billing] buy " + (4 + i) + " paid", Do("click ShopManager " + PaidButtons[4 + i]));
            total += cash[i];
            Assert.Equal(total, Saved("Cash"));
        }
        Assert.Equal(total.ToString(), Text(Do("wait 1", "show MoneyUIManager"), "fullCashText"));
    }

    [Fact]
    public void NoAdsPackSetsTheFlagGives100CrystalsAndStaysSoldOutAfterARestart()
    {
        Station();
        IapManager.AnswerPaidForTests(true);
        string shop = Do("click ShopManager OnClickBuyNoAds", "show ShopUI");
        Assert.True(AdManager.instance.isNoAds);
        // The no-ads pack sets Pack1 to 1, adds 100 crystals, turns the flag on, and shows
        // sold-out panel 0 with its button off. After the restart, the flag and the panel come
        // back from the save.
        Assert.Equal(1, Saved("Pack1"));
        Assert.Equal(100, Saved("Cash"));
        Assert.Contains("soldOutPanel0: shown", shop);
        Assert.Contains("buyPackButtons0: button off", shop);
        Assert.Equal("100", Text(Do("click ShopManager OnClickNoAdsResultPanel", "wait 1", "show MoneyUIManager"), "fullCashText"));
        Station();
        Assert.True(AdManager.instance.isNoAds);
        Assert.Contains("soldOutPanel0: shown", Do("show ShopUI"));
    }

    [Fact]
    public void SpaceshipPackGrantsThreeDrawsShownOneByOneAndIsSoldOut()
    {
        Station();
        IapManager.AnswerPaidForTests(true);
        UnityEngine.Random.InitState(3);
        Do("click ShopManager OnClickBuySpaceshipPack");
        Assert.Equal(1, Saved("Pack2"));
        // On top of three aircraft draws, the pack gives 5000 coins and 300 crystals. With Random
        // seeded, each draw's name is looked up in PlayData.aircrafts and its level must be saved.
        // Each retry click moves to the next result, and the third ends in Done.
        Assert.Equal((5000, 300), (Saved("Coin"), Saved("Cash")));
        string shown = Do("click ShopManager OnClickAircraftX3ResultPanel", "show ShopUI");
        for (int i = 0; i < 3; i++)
        {
            int index = System.Array.FindIndex(PlayData.aircrafts, a => a.name == Text(shown, "spaceshipPackResultNameText"));
            Assert.InRange(index, 1, 12);
            Assert.True(Saved("AircraftLv" + index) >= 1);
            shown = Do("click ShopManager OnClickRetryAircraftX3Package", "show ShopUI");
            Assert.Contains(i < 2 ? "spaceshipResultAnimator: state GetchaRetryAnim" : "spaceshipResultAnimator: state Done", shown);
        }
        Assert.Contains("soldOutPanel1: shown", shown);
    }

    [Fact]
    public void LegendSpaceshipPackGrantsOneLegendAircraft()
    {
        Station();
        IapManager.AnswerPaidForTests(true);
        Do("click ShopManager OnClickBuyLegendSpaceshipPack");
        string shown = Do("click ShopManager OnClickLegendAircraftResultPanel", "show ShopUI");
        Assert.Equal("Legend", Text(shown, "legendSpaceshipPackResultGradeText"));
        Assert.Equal((20000, 1000, 1), (Saved("Coin"), Saved("Cash"), Saved("Pack4")));
        // Exactly one of aircraft 10 to 12 has a saved level after the legend pack.
        Assert.Equal(1, Enumerable.Range(10, 3).Count(i => Saved("AircraftLv" + i) >= 1));
        Assert.Contains("legendSpaceshipResultAnimator: state Done", Do("click ShopManager OnClickRetryLegendAircraftPackage", "show ShopUI"));
        Assert.Contains("soldOutPanel3: shown", shown);
    }

    [Fact]
    public void LegendUnitPackUnlocksOneLegendUnitAndIsThenSoldOut()
    {
        Station();
        IapManager.AnswerPaidForTests(true);
        UnityEngine.Random.InitState(5);
        string first = Do("click ShopManager OnClickBuyLegendUnitPack", "click ShopManager OnClickLegendUnitResultPanel", "show ShopUI");
        string unit = Text(first, "legendUnitPackResultNameText");
        // The shown unit's name decides which of the two PurchasedUnit keys is 1, and the other
        // stays unset. A second buy is refused and leaves coin and crystals unchanged.
        Assert.Equal(unit == "BlackHole" ? (1, -1) : (-1, 1), (Saved("PurchasedUnit11"), Saved("PurchasedUnit12")));
        Assert.Equal((10000, 500, 1), (Saved("Coin"), Saved("Cash"), Saved("Pack3")));
        Assert.Contains("soldOutPanel2: shown", first);
        Assert.Contains("buyPackButtons2: button off", first);
        Assert.Contains("refused", Do("click ShopManager OnClickBuyLegendUnitPack"));
        Assert.Equal((10000, 500), (Saved("Coin"), Saved("Cash")));
        Assert.Contains(unit == "BlackHole" ? "unitLockImages10: off" : "unitLockImages11: off", Do("show UnitUnLockManager"));
    }

    [Fact]
    public void RestoreWithNothingOwnedGrantsNothingAndSaysSo()
    {
        Seed(("Cash", 7));
        Station();
        string output = Do("click ShopManager OnClickRestoreButton", "show ShopUI");
        // With nothing owned, restore reports 0 and writes no keys.
        Assert.Contains("[billing] restore: 0 owned", output);
        Assert.Equal("No purchases to restore", Text(output, "popUpText"));
        Assert.Equal((7, -1), (Saved("Cash"), Saved("Pack1")));
    }

    [Fact]
    public void RestoreAfterAReinstallRecordsEachOwnedPackAtOnceWithoutGrantingAgain()
    {
        Station();
        IapManager.AnswerPaidForTests(true);
        Do("click ShopManager OnClickBuyNoAds", "click ShopManager OnClickBuySpaceshipPack");
        System.IO.File.Delete(save); // reinstalled: the save is gone, the store still owns both packs
        Station();
        // Restore takes both packs from the store, records them and turns no-ads on. Cash and Coin
        // stay unset, so the packs' contents are not granted again.
        string shop = Do("click ShopManager OnClickRestoreButton", "show ShopUI");
        Assert.Contains("[billing] restore: 2 owned", shop);
        Assert.Equal((1, 1, -1, -1), (Saved("Pack1"), Saved("Pack2"), Saved("Cash"), Saved("Coin")));
        Assert.True(AdManager.instance.isNoAds);
        foreach (string s in new[] { "soldOutPanel0: shown", "soldOutPanel1: shown", "buyPackButtons0: button off", "buyPackButtons1: button off" })
            Assert.Contains(s, shop);
    }
}
