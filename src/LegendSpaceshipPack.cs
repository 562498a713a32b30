/// <summary>
/// A Package that sets cash to 1000 and coin to 20000.
/// </summary>
public class LegendSpaceshipPack : Package
{
    public LegendSpaceshipPack()
    {
        cash = 1000;
        coin = 20000;
    }
}
