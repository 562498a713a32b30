using UnityEngine;

/// <summary>
/// One draw for coin. Cores are indexed Normal, then Epic, then Legend, in the counts of
/// CoreTypeCount.
/// </summary>
public class CoreNormalBox : CoreBox
{
    /// <summary>
    /// A roll of 0 to 99 below legendRoll gives a Legend core, below epicRoll an Epic one.
    /// </summary>
    protected int legendRoll = 2;
    protected int epicRoll = 17;

    public CoreNormalBox()
    {
        boxType = BoxGrade.Normal;
        name = "Core Box";
        chance = 1;
        price = 1000;
    }

    public override int DoGetCha()
    {
        int normal = (int)CoreTypeCount.Normal;
        int epic = (int)CoreTypeCount.Epic;
        int roll = Random.Range(0, 100);
        if (roll < legendRoll)
        {
            return Random.Range(normal + epic, normal + epic + (int)CoreTypeCount.Legend);
        }
        if (roll < epicRoll)
        {
            return Random.Range(normal, normal + epic);
        }
        return Random.Range(0, normal);
    }

    public override int GetCoreCount(Core.Grade grade)
    {
        if (grade == Core.Grade.Normal)
        {
            return Random.Range(1, 4);
        }
        return 1;
    }
}
