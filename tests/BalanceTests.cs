using Xunit;

public class BalanceTests : HostTest
{
    [Fact]
    public void AGainCountsTheCoinTextUpALossSetsItAndBothAreSavedAcrossARestart()
    {
        Seed(("Coin", 100), ("Cash", 1000));
        Station();
        string counting = Do("click ShopManager OpenGoldBuyPopUp 1", "click ShopManager BuyGold", "wait 0.3", "show MoneyUIManager");
        Assert.Contains("fullCashText: text \"500\"", counting);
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

    [Fact]
    public void TooFewCrystalsSayNotEnoughCrystalAndSpendNothing()
    {
        Seed(("Coin", 100), ("Cash", 499));
        Station();
        string s = Do("click ShopManager OpenGoldBuyPopUp 1", "click ShopManager BuyGold", "wait 1", "show MoneyUIManager");
        Assert.Contains("notEnoughText: text \"Not Enough Crystal\"", s);
        Assert.Contains("fullCashText: text \"499\"", s);
        Assert.Contains("fullCoinText: text \"100\"", s);
        Assert.Equal(499, Saved("Cash"));
    }
}
