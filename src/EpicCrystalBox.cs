/// <summary>
/// A CrystalBox whose Buy grants 1400 crystals.
/// </summary>
public class EpicCrystalBox : CrystalBox
{
    public EpicCrystalBox()
    {
        cash = 1400;
    }
}
