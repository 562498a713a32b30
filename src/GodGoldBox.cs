/// <summary>
/// Trades 1000 crystals for 70000 coins through GoldBox.GetReward, which is 70 coins a crystal.
/// </summary>
public class GodGoldBox : GoldBox
{
    public GodGoldBox()
    {
        price = 1000;
        coin = 70000;
    }
}
