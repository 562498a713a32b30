/// <summary>
/// What a store pack grants beside its items. RestoreManager adds it with PlusJustFullCash/Coin
/// when the purchase is reported; DoMoneyCountMotion counts the texts up to it when the result
/// panel closes.
/// </summary>
public abstract class Package
{
    public int cash;
    public int coin;

    public void DoMoneyCountMotion()
    {
        MoneyManager money = MoneyManager.instance;
        if (cash > 0)
        {
            money.DoJustCashCountMotion(money.fullCash, money.fullCash - cash);
        }
        if (coin > 0)
        {
            money.DoJustCoinCountMotion(money.fullCoin, money.fullCoin - coin);
        }
    }
}
