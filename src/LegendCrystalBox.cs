/// <summary>
/// A CrystalBox whose Buy grants 4500 crystals.
/// </summary>
public class LegendCrystalBox : CrystalBox
{
    public LegendCrystalBox()
    {
        cash = 4500;
    }
}
