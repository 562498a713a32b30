/// <summary>
/// A CrystalBox whose Buy grants 8000 crystals.
/// </summary>
public class GodCrystalBox : CrystalBox
{
    public GodCrystalBox()
    {
        cash = 8000;
    }
}
