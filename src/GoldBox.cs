/// <summary>
/// Coins bought with crystals.
/// </summary>
public abstract class GoldBox
{
    public int price;
    public int coin;

    /// <summary>
    /// false when the crystals are short; HasEnoughCash shows the message then.
    /// </summary>
    public bool GetReward()
    {
        if (MoneyManager.instance.HasEnoughCash(price) == false)
        {
            return false;
        }
        MoneyManager.instance.PlusFullCash(-price);
        MoneyManager.instance.PlusFullCoin(coin);
        return true;
    }
}
