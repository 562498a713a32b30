/// <summary>
/// Crystals granted once the video was watched or the store reported the purchase.
/// </summary>
public abstract class CrystalBox
{
    public int cash;

    public void Buy()
    {
        MoneyManager.instance.PlusFullCash(cash);
    }
}
