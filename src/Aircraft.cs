/*
 * Models aircraft as plain data: an abstract base holds a grade, a boosted stat type, level and
 * count fields, a slot count and three pairs of stat values, and each concrete subclass only fills
 * those fields with fixed starting numbers in its constructor. There are no methods, so all
 * behaviour lives in whatever code reads and changes the public fields. The graded subclasses
 * share one pattern: each raises only the stat named by its type, starts that stat at its rise
 * value, and gets more slots and larger values at higher grades.
 */
using UnityEngine;

/// <summary>
/// Fields a subclass constructor leaves unassigned keep the C# defaults: 0 for ints, null for name
/// and the first member for the enums.
/// </summary>
public abstract class Aircraft
{   
    /// <summary>
    /// Members take the implicit values 0 to 4 in declaration order, so an unassigned grade reads
    /// as Normal.
    /// </summary>
    public enum Grade
    {
        Normal,
        Rare,
        Unique,
        Legend,
        God
    }
    /// <summary>
    /// Names the one stat a graded subclass raises; an unassigned type reads as AttackSpeed, the
    /// value 0.
    /// </summary>
    public enum Type
    {
        AttackSpeed,
        Damage,
        Push
    }
    public Grade grade;
    public Type type;
    public int lv;
    public int count;
    /// <summary>
    /// Constructors set this once as 1 + lv, so it does not follow later changes to lv; at lv 0 it
    /// is 1, and BasicAircraft's lv 1 gives 2.
    /// </summary>
    public int maxCount;
    public string name;
    /// <summary>
    /// Grows with grade in the subclasses: 1 for Normal, 2 for Rare, 3 for Unique, 4 for Legend and
    /// 5 for God, with BasicAircraft also at 1.
    /// </summary>
    public int slotCount;

    //해금표 상승치
    public int attackSpeedLvRiseValue;        
    /// <summary>
    /// Only the rise value matching an aircraft's type is nonzero, and the damage and push steps
    /// are four times the attack speed step of the same grade, for example 3 against 12 at Unique.
    /// </summary>
    public int pushLvRiseValue;
    public int damageLvRiseValue;  

    //총 기체 강화 스텟
    public int attackSpeedLv;
    /// <summary>
    /// Every graded constructor starts the stat of its own type at exactly its rise value and the
    /// other two at 0, so a new aircraft already carries one step of its stat.
    /// </summary>
    public int pushLv;
    public int damageLv;            //기본 공격력을 표현해준다
}

public class NormalAttackSpeedTypeAircraft : Aircraft
{
    public NormalAttackSpeedTypeAircraft()
    {
        this.grade = Aircraft.Grade.Normal;
        this.type = Aircraft.Type.AttackSpeed;
        this.lv = 0; 
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 1;
        pushLvRiseValue = 0;
        damageLvRiseValue = 0;
        this.name = "MAJESTIC";
        this.slotCount = 1;
        this.attackSpeedLv = 1;
        this.pushLv = 0;
        this.damageLv = 0;
    }
}

public class NormalDamageTypeAircraft :Aircraft
{
    public NormalDamageTypeAircraft()
    {
        this.grade = Aircraft.Grade.Normal;
        this.type = Aircraft.Type.Damage;
        this.lv = 0; 
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 0;
        damageLvRiseValue = 4;
        this.name = "LENTREE";
        this.slotCount = 1;
        this.attackSpeedLv = 0;
        this.pushLv = 0;
        this.damageLv = 4;
    }
}

public class NormalPushTypeAircraft : Aircraft
{
    public NormalPushTypeAircraft()
    {
        this.grade = Aircraft.Grade.Normal;
        this.type = Aircraft.Type.Push;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 4;
        damageLvRiseValue = 0;
        this.name = "NAUTILUS";
        this.slotCount = 1;
        this.attackSpeedLv = 0;
        this.pushLv = 4;
        this.damageLv = 0;
    }
}

/// <summary>
/// Classes with Epic in their name assign Grade.Rare, so any check on grade treats them as Rare.
/// </summary>
public class EpicAttackSpeedTypeAircraft : Aircraft
{
    public EpicAttackSpeedTypeAircraft()
    {
        this.grade = Aircraft.Grade.Rare;
        this.type = Aircraft.Type.AttackSpeed;
        this.lv = 0; 
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 2;
        pushLvRiseValue = 0;
        damageLvRiseValue = 0;
        this.name = "EXETER";
        this.slotCount = 2;
        pushLv = 0;
        attackSpeedLv = 2;
        damageLv = 0;
    }
}

public class EpicDamageTypeAircraft : Aircraft
{
    public EpicDamageTypeAircraft()
    {
        this.grade = Aircraft.Grade.Rare;
        this.type = Aircraft.Type.Damage;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 0;
        damageLvRiseValue = 8;
        this.name = "VICTORY";
        this.slotCount = 2;
        pushLv = 0;
        attackSpeedLv = 0;
        damageLv = 8;
    }
}

public class EpicPushTypeAircraft : Aircraft
{
    public EpicPushTypeAircraft()
    {
        this.grade = Aircraft.Grade.Rare;
        this.type = Aircraft.Type.Push;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 8;
        damageLvRiseValue = 0;
        this.name = "HATHAWAY";
        this.slotCount = 2;
        pushLv = 8;
        attackSpeedLv = 0;
        damageLv = 0;
    }
}

public class UniqueAttackSpeedTypeAircraft : Aircraft
{
    public UniqueAttackSpeedTypeAircraft()
    {
        this.grade = Aircraft.Grade.Unique;
        this.type = Aircraft.Type.AttackSpeed;
        this.lv = 0; 
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 3;
        pushLvRiseValue = 0;
        damageLvRiseValue = 0;
        this.name = "EXCELSIOR";
        this.slotCount = 3;
        pushLv = 0;
        attackSpeedLv = 3;
        damageLv = 0;
    }
}

public class UniqueDamageTypeAircraft : Aircraft
{
    public UniqueDamageTypeAircraft()
    {
        this.grade = Aircraft.Grade.Unique;
        this.type = Aircraft.Type.Damage;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 0;
        damageLvRiseValue = 12;
        this.name = "EXCALIBUR";
        this.slotCount = 3;
        pushLv = 0;
        attackSpeedLv = 0;
        damageLv = 12;
    }
}

public class UniquePushTypeAircraft : Aircraft
{
    public UniquePushTypeAircraft()
    {
        this.grade = Aircraft.Grade.Unique;
        this.type = Aircraft.Type.Push;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 12;
        damageLvRiseValue = 0;
        this.name = "LIVING STONE";
        this.slotCount = 3;
        pushLv = 12;
        attackSpeedLv = 0;
        damageLv = 0;
    }
}

/// <summary>
/// At Legend the attack speed step goes from Unique's 3 to 6 and the damage and push steps from 12
/// to 24, doubling the Unique values instead of continuing the per-grade steps of 1 and 4.
/// </summary>
public class LegendAttackSpeedTypeAircraft : Aircraft
{
    public LegendAttackSpeedTypeAircraft()
    {
        this.grade = Aircraft.Grade.Legend;
        this.type = Aircraft.Type.AttackSpeed;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 6;
        pushLvRiseValue = 0;
        damageLvRiseValue = 0;
        this.name = "GALAXY";
        this.slotCount = 4;
        pushLv = 0;
        attackSpeedLv = 6;
        damageLv = 0;
    }
}

public class LegendDamageTypeAircraft : Aircraft
{
    public LegendDamageTypeAircraft()
    {
        this.grade = Aircraft.Grade.Legend;
        this.type = Aircraft.Type.Damage;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 0;
        damageLvRiseValue = 24;
        this.name = "DESTROYER";
        this.slotCount = 4;
        pushLv = 0;
        attackSpeedLv = 0;
        damageLv = 24;
    }
}

public class LegendPushTypeAircraft : Aircraft
{
    public LegendPushTypeAircraft()
    {
        this.grade = Aircraft.Grade.Legend;
        this.type = Aircraft.Type.Push;
        this.lv = 0;
        this.count = 0;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 24;
        damageLvRiseValue = 0;
        this.name = "YAMATO";
        this.slotCount = 4;
        pushLv = 24;
        attackSpeedLv = 0;
        damageLv = 0;
    }
}

/// <summary>
/// Sets only grade, lv, name, slotCount and the three stat levels, so type reads as AttackSpeed
/// while count, maxCount and all rise values stay 0.
/// </summary>
public class GodAircraft : Aircraft
{
    public GodAircraft()
    {
        this.grade = Aircraft.Grade.God;
        this.lv = 0;
        this.name = "UNIVERSE";
        this.slotCount = 5;
        pushLv = 0;
        attackSpeedLv = 0;
        damageLv = 0;
    }
}
/// <summary>
/// The only subclass that starts at lv 1 and count 1; with every rise value and stat level at 0 it
/// raises no stat, and its type is left at AttackSpeed.
/// </summary>
public class BasicAircraft : Aircraft
{
    public BasicAircraft()
    {
        this.grade = Aircraft.Grade.Normal;
        this.lv = 1;
        this.count = 1;
        this.maxCount = 1 + this.lv;
        attackSpeedLvRiseValue = 0;
        pushLvRiseValue = 0;
        damageLvRiseValue = 0;
        this.name = "STAR SHIP";
        this.slotCount = 1;
        pushLv = 0;    //이처럼 대입해주지 않을 경우 기본값으로 초기화 된다. 주의
        attackSpeedLv = 0;
        damageLv = 0;
    }
}
