/// <summary>
/// Trades 100 crystals for 5000 coins through GoldBox.GetReward, which is 50 coins a crystal.
/// </summary>
public class NormalGoldBox : GoldBox
{
    public NormalGoldBox()
    {
        price = 100;
        coin = 5000;
    }
}
