/// <summary>
/// A stat of the player's ship: defaultStat at level 1, statPerLv for each level above it.
/// </summary>
public class PlayerStat : Stat
{
    public float defaultStat;
    public float statPerLv;

    public PlayerStat(float defaultStat, float statPerLv)
    {
        this.originLv = 1;
        this.defaultStat = defaultStat;
        this.statPerLv = statPerLv;
    }

    public float GetTotalStat()
    {
        return defaultStat + statPerLv * (GetTotalLv() - 1);
    }

    /// <summary>
    /// One more SP every 100 bought levels.
    /// </summary>
    public int GetSpPrice()
    {
        return 1 + originLv / 100;
    }
}
