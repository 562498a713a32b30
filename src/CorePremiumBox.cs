using UnityEngine;

/// <summary>
/// One draw for crystals, with better grades and more copies than the coin box.
/// </summary>
public class CorePremiumBox : CoreNormalBox
{
    public CorePremiumBox()
    {
        boxType = BoxGrade.Premium;
        name = "Premium Core Box";
        chance = 1;
        price = 100;
        legendRoll = 10;
        epicRoll = 50;
    }

    public override int GetCoreCount(Core.Grade grade)
    {
        if (grade == Core.Grade.Normal)
        {
            return Random.Range(2, 6);
        }
        if (grade == Core.Grade.Epic)
        {
            return Random.Range(1, 3);
        }
        return 1;
    }
}
