/// <summary>
/// A CrystalBox whose Buy grants 120 crystals.
/// </summary>
public class NormalCrystalBox : CrystalBox
{
    public NormalCrystalBox()
    {
        cash = 120;
    }
}
