/*
 * Seeds 100 coins and 1000 crystals and buys the 500-crystal gold box from the station shop. It
 * then checks that the crystal text drops at once, the coin text counts up over time, and both
 * totals are saved and shown again after the host restarts.
 */
using Xunit;

public class BalanceTests : HostTest
{
    [Fact]
    public void AGoldBoxTurnsCrystalsIntoCoinsCountingTheTextUpAndBothAreSavedAcrossARestart()
    {
        Seed(("Coin", 100), ("Cash", 1000));
        Station();
        Assert.Contains("goldBuyPopUpPriceText: text \"500\"", Do("click ShopManager OpenGoldBuyPopUp 1", "show ShopUI"));
        string counting = Do("click ShopManager BuyGold", "wait 0.3", "show MoneyUIManager");
        Assert.Contains("fullCashText: text \"500\"", counting);
        // At 0.3 s the coin text must still be counting: four or five digits, but not yet the
        // final 30100 (100 seeded plus 30000 from the box).
        Assert.Matches("fullCoinText: text \"[1-9][0-9]{3,4}\"", counting);
        Assert.DoesNotContain("fullCoinText: text \"30100\"", counting);
        Assert.Contains("fullCoinText: text \"30100\"", Do("wait 1", "show MoneyUIManager"));
        Assert.Equal(30100, Saved("Coin"));
        Assert.Equal(500, Saved("Cash"));

        Station();
        string restarted = Do("show MoneyUIManager");
        Assert.Contains("fullCoinText: text \"30100\"", restarted);
        Assert.Contains("fullCashText: text \"500\"", restarted);
    }
}
