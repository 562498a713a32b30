/// <summary>
/// A unit weapon's stats. Each Get... is its default plus its per-level rise times the total
/// level; a unit leaves the values it does not use at 0.
/// </summary>
public class UnitStat : Stat
{
    public int sp = 1;

    /// <summary>
    /// Shots a second, except for the laser and the EMP, which read GetAttackSpeed as seconds.
    /// </summary>
    public float defaultAttackSpeed;
    public float attackSpeedPerLv;
    public float defaultDamage;
    public float damagePerLv;
    public float defaultPush;
    public float pushPerLv;
    public float defaultRange;
    public float rangePerLv;
    public float defaultRunTime;
    public float runTimePerLv;
    public float doubleShotRatioPerLv;
    public int defaultMineCount;

    public float defaultBulletSpeed;
    public float runTime;
    public float endTime;
    public float waitTime;

    /// <summary>
    /// The double shot chance the support levels alone give.
    /// </summary>
    public float supportDoubleShotRatio
    {
        get { return doubleShotRatioPerLv * supportLv; }
    }

    public float GetAttackSpeed()
    {
        return defaultAttackSpeed + attackSpeedPerLv * GetTotalLv();
    }

    public float GetDamage()
    {
        return defaultDamage + damagePerLv * GetTotalLv();
    }

    public float GetPush()
    {
        return defaultPush + pushPerLv * GetTotalLv();
    }

    public float GetRange()
    {
        return defaultRange + rangePerLv * GetTotalLv();
    }

    public float GetRunTime()
    {
        return defaultRunTime + runTimePerLv * GetTotalLv();
    }

    public float GetDoubleShotRatio()
    {
        return doubleShotRatioPerLv * GetTotalLv();
    }

    /// <summary>
    /// One more mine every 5 levels.
    /// </summary>
    public int GetMineCount()
    {
        return defaultMineCount + GetTotalLv() / 5;
    }
}
