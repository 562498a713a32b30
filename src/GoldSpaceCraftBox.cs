using UnityEngine;

/// <summary>
/// Aircraft draw for coin, dearer with every purchase (count is saved by ShopManager).
/// </summary>
public class GoldSpaceCraftBox
{
    public int count;

    public int GetPrice()
    {
        return 10000 + count * 5000;
    }

    public int DoGetCha()
    {
        int roll = Random.Range(0, 100);
        int grade = roll < 1 ? 3 : roll < 8 ? 2 : roll < 33 ? 1 : 0;
        return 1 + grade * 3 + Random.Range(0, 3);
    }
}
