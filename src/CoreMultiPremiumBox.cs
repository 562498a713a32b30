/// <summary>
/// A premium box with chance 3 and price 250 that keeps CorePremiumBox's odds and copy counts.
/// </summary>
public class CoreMultiPremiumBox : CorePremiumBox
{
    public CoreMultiPremiumBox()
    {
        name = "Premium Core Box x3";
        chance = 3;
        price = 250;
    }
}
