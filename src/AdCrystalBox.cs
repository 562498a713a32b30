public class AdCrystalBox : CrystalBox
{
    public AdCrystalBox()
    {
        cash = 10;
    }
}
