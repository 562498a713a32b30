using UnityEngine;

/// <summary>
/// Aircraft draw for crystals. Aircraft 1 to 12 come in threes by grade (Normal, Rare, Unique,
/// Legend); the basic aircraft 0 and the God aircraft 13 are never drawn.
/// </summary>
public class SpaceCraftBox
{
    public int price = 300;

    public int DoGetCha()
    {
        int roll = Random.Range(0, 100);
        int grade = roll < 3 ? 3 : roll < 15 ? 2 : roll < 45 ? 1 : 0;
        return 1 + grade * 3 + Random.Range(0, 3);
    }

    public int DoLegendGetCha()
    {
        return Random.Range(10, 13);
    }
}
