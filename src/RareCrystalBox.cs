/// <summary>
/// A crystal box whose constructor sets cash to 650.
/// </summary>
public class RareCrystalBox : CrystalBox
{
    public RareCrystalBox()
    {
        cash = 650;
    }
}
