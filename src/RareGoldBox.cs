/// <summary>
/// A gold box whose constructor sets price 500 and coin 30000.
/// </summary>
public class RareGoldBox : GoldBox
{
    public RareGoldBox()
    {
        price = 500;
        coin = 30000;
    }
}
