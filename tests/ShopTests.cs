/*
 * Checks shop draws and purchases paid with coin or crystals: the price texts, the amounts saved
 * after each buy, and that what a draw shows matches what was saved. AssertDrawn, CoreCopiesShown
 * and SavedCoreCopies tie the shown names and counts to PlayData and the saved keys.
 */
using System;
using System.Linq;
using Xunit;

public class ShopTests : StageRunTest
{
    // The drawn card's index by the name shown: a card 1 to 12 (never the basic 0 or the God 13),
    // granted (level saved) and shown with its own grade.
    static void AssertDrawn(string output, string nameText, string gradeText)
    {
        // An unknown name gives index -1, which the range check rejects.
        int index = Array.FindIndex(PlayData.aircrafts, a => a.name == Text(output, nameText));
        Assert.InRange(index, 1, 12);
        Assert.True(Saved("AircraftLv" + index) >= 1);
        Assert.Equal(PlayData.aircrafts[index].grade.ToString(), Text(output, gradeText));
    }

    [Fact]
    public void CrystalAircraftDrawSpends300AndShowsTheGrantedCard()
    {
        Seed(("Cash", 1000));
        Station();
        UnityEngine.Random.InitState(1);
        // The popup is opened before the buy; 1000 crystals less 300 leaves 700.
        string shown = Do("click ShopManager OnClickOpenAircraftGetChaPopUp", "click ShopManager OnClickBuyAircraftBox", "show ShopUI");
        Assert.Equal(700, Saved("Cash"));
        Assert.Contains("aircraftGetChaResultAnimator: state Start", shown);
        AssertDrawn(shown, "aircraft_resultNameText", "aircraft_resultGradeText");
    }

    [Fact]
    public void GoldAircraftPriceGrowsWithItsCountAndTheCountIsSaved()
    {
        Seed(("Coin", 30000));
        Station();
        string first = Do("click ShopManager OnClickOpenGoldAircraftGetChaPopUp", "show ShopUI");
        // The gold aircraft price starts at 10000 and rises by 5000 per saved box count, giving
        // 15000 after one buy and 20000 after two, read back after a restart. Coin goes from 30000
        // to 20000 to 5000.
        Assert.Equal("10000", Text(first, "goldAircraftBuyPriceText"));
        string bought = Do("click ShopManager OnClickBuyGoldAircraftBox", "show ShopUI");
        Assert.Equal(20000, Saved("Coin"));
        Assert.Equal(1, Saved("GoldSpaceshipBoxCount"));
        Assert.Equal("15000", Text(bought, "goldAircraftBuyPriceText"));
        AssertDrawn(bought, "aircraft_resultNameText", "aircraft_resultGradeText");
        Do("click ShopManager OnClickBuyGoldAircraftBox");
        Assert.Equal(5000, Saved("Coin"));
        Assert.Equal(2, Saved("GoldSpaceshipBoxCount"));
        Station();
        Assert.Equal("20000", Text(Do("show ShopUI"), "goldAircraftBuyPriceText"));
    }

    [Fact]
    public void ShortOfCoinOrCrystalsShowsTheMessageAndSpendsNothing()
    {
        Seed(("Coin", 900), ("Cash", 99));
        Station();
        // Alternating messages where they can, so most are shown anew.
        string[][] buys =
        {
            new[] { "OnClickBuyAircraftBox", "Not Enough Crystal" },
            new[] { "OnClickBuyGoldAircraftBox", "Not Enough Gold" },
            new[] { "OnClickBuySpButton", "Not Enough Crystal" },
            new[] { "OnClickOpenCoreGetchaPopUp 0", "OnClickBuyCoreBoxButton", "Not Enough Gold" },
            new[] { "OpenGoldBuyPopUp 0", "BuyGold", "Not Enough Crystal" },
            new[] { "OnClickOpenCoreGetchaPopUp 2", "OnClickBuyCoreBoxButton", "Not Enough Crystal" },
        };
        foreach (string[] buy in buys)
        {
            // Each entry's last item is the expected message, and the items before it are
            // ShopManager clicks. Each click must play the refusal sound.
            string output = string.Concat(buy.SkipLast(1).Select(c => Do("click ShopManager " + c)));
            Assert.Contains("[sound] noUpgradeButtonClip", output);
            Assert.Equal(buy[^1], Text(Do("show MoneyUIManager"), "notEnoughText"));
        }
        // Nothing is spent or written: coin and crystals keep their seeded values, and no aircraft
        // beyond the basic one and no core gains a level.
        Assert.Equal((900, 99), (Saved("Coin"), Saved("Cash")));
        Assert.Equal(-1, Saved("GoldSpaceshipBoxCount"));
        Assert.Equal(-1, Saved("CurrentSp"));
        Assert.DoesNotContain("_resultNameText", Do("show ShopUI"));
        Assert.DoesNotContain(PlayData.aircrafts.Skip(1), a => a.lv > 0);
        Assert.DoesNotContain(PlayData.cores, c => c.lv > 0);
    }

    [Fact]
    public void CoinCoreBoxSpends1000AndGrantsWhatItShows()
    {
        Seed(("Coin", 5000));
        Station();
        string popUp = Do("click ShopManager OnClickOpenCoreGetchaPopUp 0", "show ShopUI");
        // Core box 0 costs 1000 coins and shows the gold icon. The copies its result shows must
        // equal the sum of every saved CoreCount key.
        Assert.Equal("1000", Text(popUp, "coreBuyPopUpPriceText"));
        Assert.Contains("coreBuyPopUpPriceImage: sprite goldIcon", popUp);
        string result = Do("click ShopManager OnClickBuyCoreBoxButton", "show ShopUI");
        Assert.Equal(4000, Saved("Coin"));
        Assert.Equal(CoreCopiesShown(result), SavedCoreCopies());
    }

    [Fact]
    public void MultiCoreBoxGrantsThreeDrawsAndShowsThemOneByOne()
    {
        Seed(("Cash", 300));
        Station();
        string popUp = Do("click ShopManager OnClickOpenCoreGetchaPopUp 3", "show ShopUI");
        // Box 3 costs 250 crystals (300 to 50) and gives three draws. The first shows with the buy
        // and each retry shows the next; after the third draw, one more retry ends in Done. The
        // shown copies added up must equal the saved ones.
        Assert.Equal("250", Text(popUp, "coreBuyPopUpPriceText"));
        Assert.Contains("coreBuyPopUpPriceImage: sprite crystalIcon", popUp);
        int shown = CoreCopiesShown(Do("click ShopManager OnClickBuyCoreBoxButton", "show ShopUI"));
        Assert.Equal(50, Saved("Cash"));
        for (int i = 0; i < 2; i++)
        {
            string next = Do("click ShopManager OnClickRetryGetChaPanel", "show ShopUI");
            Assert.Contains("coreGetChaResultAnimator: state GetchaRetryAnim", next);
            shown += CoreCopiesShown(next);
        }
        Assert.Contains("coreGetChaResultAnimator: state Done", Do("click ShopManager OnClickRetryGetChaPanel", "show ShopUI"));
        Assert.Equal(shown, SavedCoreCopies());
    }

    /// <summary>
    /// Parses a count text such as x3 into 3.
    /// </summary>
    static int CoreCopiesShown(string output) => int.Parse(Text(output, "core_countText").TrimStart('x'));

    /// <summary>
    /// Saved gives -1 for an unset key, so Math.Max counts it as 0 copies.
    /// </summary>
    static int SavedCoreCopies() => Enumerable.Range(0, PlayData.cores.Length).Sum(i => Math.Max(Saved("CoreCount" + i), 0));

    [Fact]
    public void SpFor200CrystalsGivesFiveSavedSp()
    {
        Seed(("Cash", 300), ("CurrentSp", 3), ("FullSp", 3));
        Station();
        // Buying SP on panel 1 costs 200 crystals (300 to 100) and raises both current and full SP
        // from 3 to 8, shown in the SP text.
        string after = Do("click ShopManager OnClickShowSpBuyPanelButton 1", "click ShopManager OnClickBuySpButton", "show SpUIManager");
        Assert.Equal(100, Saved("Cash"));
        Assert.Equal((8, 8), (Saved("CurrentSp"), Saved("FullSp")));
        Assert.Equal("8", Text(after, "spText"));
    }
}
