/// <summary>
/// The game's data: ships, cores and stats. Core indices: 0 to 11 Normal, 12 to 21 Epic, 22 to 27
/// Legend, as CoreBox.CoreTypeCount counts them.
/// </summary>
public static class PlayData
{
    /// <summary>
    /// Index 0 the basic ship, legends at 10 to 12, the God ship last.
    /// </summary>
    public static Aircraft[] aircrafts = new Aircraft[]
    {
        new BasicAircraft(),
        new NormalAttackSpeedTypeAircraft(),
        new NormalDamageTypeAircraft(),
        new NormalPushTypeAircraft(),
        new EpicAttackSpeedTypeAircraft(),
        new EpicDamageTypeAircraft(),
        new EpicPushTypeAircraft(),
        new UniqueAttackSpeedTypeAircraft(),
        new UniqueDamageTypeAircraft(),
        new UniquePushTypeAircraft(),
        new LegendAttackSpeedTypeAircraft(),
        new LegendDamageTypeAircraft(),
        new LegendPushTypeAircraft(),
        new GodAircraft()
    };

    /// <summary>
    /// Attack speed is shots a second.
    /// </summary>
    public static PlayerStat playerAttackSpeedStat = new PlayerStat(2f, 0.1f);
    /// <summary>
    /// PlayerStat counts from level 1, so damage is 1 + 1 × (level − 1): level 1 gives 1 and level
    /// 5 gives 5. PlayerBullet reads it again each time it is enabled.
    /// </summary>
    public static PlayerStat playerDamageStat = new PlayerStat(1f, 1f);
    /// <summary>
    /// Push is 1 + 0.1 × (level − 1), so level 11 gives 2. PlayerBullet uses it as its rigidbody
    /// mass and multiplies its impulse by that mass, so more push adds momentum while the launch
    /// speed stays the same.
    /// </summary>
    public static PlayerStat playerPushStat = new PlayerStat(1f, 0.1f);

    /// <summary>
    /// A UnitStat multiplies the per-level rise by the total level, with no minus one, and originLv
    /// starts at 0. At level 20 this gun fires 1 + 0.05 × 20 = 2 shots a second, deals 1 + 0.5 × 20
    /// = 11 damage and has a double shot ratio of 0.05 × 20 = 1.
    /// </summary>
    public static UnitStat normalGunStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 1f, attackSpeedPerLv = 0.05f, defaultDamage = 1f, damagePerLv = 0.5f, doubleShotRatioPerLv = 0.05f, defaultBulletSpeed = 10f };
    /// <summary>
    /// Damage is left at 0, so GetDamage returns 0 at every level. Push rises from 2 to 2 + 0.2 ×
    /// 20 = 6, and attack speed from 0.5 to 1.
    /// </summary>
    public static UnitStat pusherStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.5f, attackSpeedPerLv = 0.025f, defaultPush = 2f, pushPerLv = 0.2f, doubleShotRatioPerLv = 0.05f };
    /// <summary>
    /// Slowest of the guns: 0.25 + 0.0125 × 20 = 0.5 shots a second at level 20. Damage at that
    /// level is 5 + 20 = 25.
    /// </summary>
    public static UnitStat railGunStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.25f, attackSpeedPerLv = 0.0125f, defaultDamage = 5f, damagePerLv = 1f, defaultPush = 2f, pushPerLv = 0.2f, doubleShotRatioPerLv = 0.05f, defaultBulletSpeed = 15f };
    /// <summary>
    /// With no attackSpeedPerLv, GetAttackSpeed stays at 0.5 at every level; only damage, push and
    /// double shot rise.
    /// </summary>
    public static UnitStat bombStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.5f, defaultDamage = 3f, damagePerLv = 1f, defaultPush = 1f, pushPerLv = 0.1f, doubleShotRatioPerLv = 0.05f };
    /// <summary>
    /// GetMineCount uses integer division, so mines go 1 + level / 5: levels 0 to 4 give 1, level 5
    /// gives 2 and level 20 gives 5.
    /// </summary>
    public static UnitStat mineStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.2f, defaultDamage = 3f, damagePerLv = 1f, defaultPush = 1f, pushPerLv = 0.1f, defaultMineCount = 1 };
    /// <summary>
    /// Only damage and run time rise; run time goes from 3 to 3 + 0.1 × 20 = 5 seconds. endTime and
    /// waitTime are fixed numbers read directly.
    /// </summary>
    public static UnitStat gatlingGunStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 10f, defaultDamage = 1f, damagePerLv = 0.2f, defaultRunTime = 3f, runTimePerLv = 0.1f, endTime = 0.5f, waitTime = 10f, defaultBulletSpeed = 10f };
    /// <summary>
    /// Has the same numbers as frozenBeamStat but is its own instance, so their levels stay apart.
    /// </summary>
    public static UnitStat e_TrapStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.2f, defaultDamage = 1f, damagePerLv = 0.2f, defaultRunTime = 3f, runTimePerLv = 0.1f, endTime = 0.5f };
    public static UnitStat frozenBeamStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.2f, defaultDamage = 1f, damagePerLv = 0.2f, defaultRunTime = 3f, runTimePerLv = 0.1f, endTime = 0.5f };
    /// <summary>
    /// Range goes from 1 to 1 + 0.05 × 20 = 2 at level 20, while attack speed holds at 0.1.
    /// </summary>
    public static UnitStat blackHoleStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 0.1f, defaultDamage = 1f, damagePerLv = 0.2f, defaultRange = 1f, rangePerLv = 0.05f, defaultRunTime = 3f, runTimePerLv = 0.1f };
    /// <summary>
    /// The laser and the EMP read GetAttackSpeed as seconds between shots.
    /// </summary>
    public static UnitStat laserStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 5f, defaultDamage = 1f, damagePerLv = 0.2f, defaultRange = 1f, rangePerLv = 0.05f, defaultRunTime = 2f, endTime = 0.5f };
    /// <summary>
    /// The gap between shots stays at 6 seconds because there is no attackSpeedPerLv. Push rises
    /// from 5 to 15 and range from 1.5 to 2.5 at level 20. runTime is a fixed value, not a
    /// per-level one.
    /// </summary>
    public static UnitStat empStat = new UnitStat { maxLv = 20, defaultAttackSpeed = 6f, defaultPush = 5f, pushPerLv = 0.5f, defaultRange = 1.5f, rangePerLv = 0.05f, runTime = 1f };
    /// <summary>
    /// Sets no maxLv, so it keeps Stat's -1.
    /// </summary>
    public static UnitStat sunStat = new UnitStat { defaultAttackSpeed = 0.1f, defaultRunTime = 3f };

    /// <summary>
    /// Cores of the same name share one stat object across grades; playerDamageStat sits at indices
    /// 0, 12 and 22. That gives 12 Normal, 10 Epic and 6 Legend entries, 28 in all.
    /// </summary>
    public static Core[] cores = new Core[]
    {
        new Core("DAMAGE CORE", Core.Grade.Normal, playerDamageStat),
        new Core("PUSH CORE", Core.Grade.Normal, playerPushStat),
        new Core("SPEED CORE", Core.Grade.Normal, playerAttackSpeedStat),
        new Core("NORMAL GUN CORE", Core.Grade.Normal, normalGunStat),
        new Core("PUSHER CORE", Core.Grade.Normal, pusherStat),
        new Core("RAIL GUN CORE", Core.Grade.Normal, railGunStat),
        new Core("BOMB CORE", Core.Grade.Normal, bombStat),
        new Core("MINE CORE", Core.Grade.Normal, mineStat),
        new Core("GATLING CORE", Core.Grade.Normal, gatlingGunStat),
        new Core("E-TRAP CORE", Core.Grade.Normal, e_TrapStat),
        new Core("FROZEN BEAM CORE", Core.Grade.Normal, frozenBeamStat),
        new Core("EMP CORE", Core.Grade.Normal, empStat),

        new Core("DAMAGE CORE", Core.Grade.Epic, playerDamageStat),
        new Core("PUSH CORE", Core.Grade.Epic, playerPushStat),
        new Core("SPEED CORE", Core.Grade.Epic, playerAttackSpeedStat),
        new Core("NORMAL GUN CORE", Core.Grade.Epic, normalGunStat),
        new Core("PUSHER CORE", Core.Grade.Epic, pusherStat),
        new Core("RAIL GUN CORE", Core.Grade.Epic, railGunStat),
        new Core("BOMB CORE", Core.Grade.Epic, bombStat),
        new Core("MINE CORE", Core.Grade.Epic, mineStat),
        new Core("GATLING CORE", Core.Grade.Epic, gatlingGunStat),
        new Core("LASER CORE", Core.Grade.Epic, laserStat),

        new Core("DAMAGE CORE", Core.Grade.Legend, playerDamageStat),
        new Core("PUSH CORE", Core.Grade.Legend, playerPushStat),
        new Core("SPEED CORE", Core.Grade.Legend, playerAttackSpeedStat),
        new Core("LASER CORE", Core.Grade.Legend, laserStat),
        new Core("BLACK HOLE CORE", Core.Grade.Legend, blackHoleStat),
        new Core("EMP CORE", Core.Grade.Legend, empStat)
    };
}
