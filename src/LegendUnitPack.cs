/// <summary>
/// A Package that sets cash to 500 and coin to 10000.
/// </summary>
public class LegendUnitPack : Package
{
    public LegendUnitPack()
    {
        cash = 500;
        coin = 10000;
    }
}
