using UnityEngine;

/// <summary>
/// One draw for crystals, with better grades and more copies than the coin box.
/// </summary>
public class CorePremiumBox : CoreBox
{
    public CorePremiumBox()
    {
        boxType = BoxGrade.Premium;
        name = "Premium Core Box";
        chance = 1;
        price = 100;
    }

    public override int DoGetCha()
    {
        int normal = (int)CoreTypeCount.Normal;
        int epic = (int)CoreTypeCount.Epic;
        int roll = Random.Range(0, 100);
        if (roll < 10)
        {
            return Random.Range(normal + epic, normal + epic + (int)CoreTypeCount.Legend);
        }
        if (roll < 50)
        {
            return Random.Range(normal, normal + epic);
        }
        return Random.Range(0, normal);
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
