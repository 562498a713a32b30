/// <summary>
/// A coin box with chance 3 and price 2500 that keeps CoreNormalBox's odds and copy counts.
/// </summary>
public class CoreMultiNormalBox : CoreNormalBox
{
    public CoreMultiNormalBox()
    {
        name = "Core Box x3";
        chance = 3;
        price = 2500;
    }
}
