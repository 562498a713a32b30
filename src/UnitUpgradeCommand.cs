/*
 * Ten unit upgrade commands share one pattern over a unit's stat object in PlayData. LoadData
 * reads the saved origin level when its key exists. Upgrade charges the unit's sp price and adds
 * one origin level, unless SP is short or the total level has reached maxLv (-1 means no cap).
 * Reset sets the level to 0 in memory, and SetData saves it. SetDataToUI fills the UI row given by
 * index with the displayed level, the price and four formatted stat strings, whose meaning changes
 * from unit to unit.
 */
using UnityEngine;

public class BlackHoleUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        // Without a saved key, originLv keeps its current value.
        if (DataLoader.CheckKey (DataLoader.UnitLv.BlackHoleLv.ToString ()))
        {
            PlayData.blackHoleStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.BlackHoleLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        // The price comes from the stat's sp value, and the SP check runs before the level cap
        // check.
        if (!SpManager.instance.HasEnoughSp (PlayData.blackHoleStat.sp))
        {
            return;
        }

        // Both conditions must hold to block the upgrade; a maxLv of -1 turns the cap off.
        if (PlayData.blackHoleStat.GetTotalLv () >= PlayData.blackHoleStat.maxLv && PlayData.blackHoleStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.blackHoleStat.sp);
        PlayData.blackHoleStat.originLv++;
    }

    public override void Reset ()
    {
        // Units restart at level 0.
        PlayData.blackHoleStat.originLv = 0;
    }

    public override void SetData ()
    {
        // Saved under BlackHoleLv, the key LoadData reads.
        DataLoader.Save (DataLoader.UnitLv.BlackHoleLv.ToString (), PlayData.blackHoleStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The level is shown one higher than the stored total, so level 0 reads as 1. The four
        // strings are attack interval, damage, range and run time. 1f / defaultAttackSpeed gives
        // the inverse, so 2 becomes 0.5, and <size=40> shrinks the unit suffix.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.blackHoleStat.GetTotalLv () + 1,
            PlayData.blackHoleStat.sp,
            new string[] { (1f / PlayData.blackHoleStat.defaultAttackSpeed).ToString ("N1") + "<size=40>s</size>",
            PlayData.blackHoleStat.GetDamage().ToString("N1"),
            PlayData.blackHoleStat.GetRange().ToString("N1"),
            PlayData.blackHoleStat.GetRunTime().ToString("N1") + "<size=40>s</size>"});
    }
}
public class BombUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        // Same load pattern, under the BombLv key.
        if (DataLoader.CheckKey (DataLoader.UnitLv.BombLv.ToString ()))
        {
            PlayData.bombStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.BombLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.bombStat.sp))
        {
            return;
        }

        // The cap is met by GetTotalLv, not originLv, so a bomb already at maxLv returns before
        // any SP is taken.
        if (PlayData.bombStat.GetTotalLv () >= PlayData.bombStat.maxLv && PlayData.bombStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.bombStat.sp);
        PlayData.bombStat.originLv++;
    }

    public override void Reset ()
    {
        // Reset leaves the saved BombLv key untouched until SetData runs.
        PlayData.bombStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.BombLv.ToString (), PlayData.bombStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The last string turns the double-shot ratio into a percentage, so 0.25 gives 25.0
        // followed by a small percent sign; the third slot shows push instead of range.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.bombStat.GetTotalLv () + 1,
            PlayData.bombStat.sp,
            new string[] { (1f / PlayData.bombStat.defaultAttackSpeed).ToString ("N1") + "<size=40>s</size>",
            PlayData.bombStat.GetDamage().ToString("N1"),
            PlayData.bombStat.GetPush().ToString("N1"),
            (PlayData.bombStat.GetDoubleShotRatio() * 100f).ToString("N1") + "<size=40>%</size>"});
    }
}
public class EMPUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.EMPLv.ToString ()))
        {
            PlayData.empStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.EMPLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        // When SP is short the method returns quietly; nothing is shown to the player from here.
        if (!SpManager.instance.HasEnoughSp (PlayData.empStat.sp))
        {
            return;
        }

        if (PlayData.empStat.GetTotalLv () >= PlayData.empStat.maxLv && PlayData.empStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.empStat.sp);
        PlayData.empStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.empStat.originLv = 0;
    }

    public override void SetData ()
    {
        // Saved under EMPLv, the same key LoadData reads.
        DataLoader.Save (DataLoader.UnitLv.EMPLv.ToString (), PlayData.empStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // GetAttackSpeed is printed as it is rather than inverted. The damage slot is a literal 0,
        // printed as "0" without a decimal, and push and range fill the last two slots.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.empStat.GetTotalLv () + 1,
            PlayData.empStat.sp,
            new string[] { PlayData.empStat.GetAttackSpeed().ToString("N1") + "<size=40>s</size>",
            0.ToString(),
            PlayData.empStat.GetPush().ToString("N1"),
            PlayData.empStat.GetRange().ToString("N1")});
    }
}
public class E_TrapUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.E_TrapLv.ToString ()))
        {
            // E_TrapLv is the key for both load and save.
            PlayData.e_TrapStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.E_TrapLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.e_TrapStat.sp))
        {
            return;
        }

        // With maxLv -1 the second condition is false, so the && lets the upgrade go ahead.
        if (PlayData.e_TrapStat.GetTotalLv () >= PlayData.e_TrapStat.maxLv && PlayData.e_TrapStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.e_TrapStat.sp);
        PlayData.e_TrapStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.e_TrapStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.E_TrapLv.ToString (), PlayData.e_TrapStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The third string is a literal 0 with no decimal, so this row shows interval, damage and
        // run time only.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.e_TrapStat.GetTotalLv () + 1,
            PlayData.e_TrapStat.sp,
            new string[] { (1f / PlayData.e_TrapStat.defaultAttackSpeed).ToString ("N1") + "<size=40>s</size>",
            PlayData.e_TrapStat.GetDamage().ToString("N1"), 0.ToString(),
            PlayData.e_TrapStat.GetRunTime().ToString("N1") + "<size=40>s</size>"});
    }
}
public class FrozenBeamUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.FrozenBeamLv.ToString ()))
        {
            // Read under the FrozenBeamLv key that SetData writes.
            PlayData.frozenBeamStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.FrozenBeamLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.frozenBeamStat.sp))
        {
            return;
        }

        if (PlayData.frozenBeamStat.GetTotalLv () >= PlayData.frozenBeamStat.maxLv && PlayData.frozenBeamStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.frozenBeamStat.sp);
        // sp was read for the charge just before this rise in level.
        PlayData.frozenBeamStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.frozenBeamStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.FrozenBeamLv.ToString (), PlayData.frozenBeamStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // Same layout as E_Trap: inverted default rate, damage, a literal 0, and run time in
        // seconds.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.frozenBeamStat.GetTotalLv () + 1,
            PlayData.frozenBeamStat.sp,
            new string[] { (1f / PlayData.frozenBeamStat.defaultAttackSpeed).ToString ("N1") + "<size=40>s</size>",
            PlayData.frozenBeamStat.GetDamage().ToString("N1"), 0.ToString(),
            PlayData.frozenBeamStat.GetRunTime().ToString("N1") + "<size=40>s</size>"});
    }
}
public class GatlingGunUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.GatlingLv.ToString ()))
        {
            // The key is GatlingLv, matching the one SetData saves.
            PlayData.gatlingGunStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.GatlingLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.gatlingGunStat.sp))
        {
            return;
        }

        if (PlayData.gatlingGunStat.GetTotalLv () >= PlayData.gatlingGunStat.maxLv && PlayData.gatlingGunStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.gatlingGunStat.sp);
        PlayData.gatlingGunStat.originLv++;
    }

    public override void Reset ()
    {
        // Reset does not give back SP spent on earlier upgrades.
        PlayData.gatlingGunStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.GatlingLv.ToString (), PlayData.gatlingGunStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The first string comes from defaultAttackSpeed, not from GetAttackSpeed as the normal
        // gun's does.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.gatlingGunStat.GetTotalLv () + 1,
            PlayData.gatlingGunStat.sp,
            new string[] { (1f / PlayData.gatlingGunStat.defaultAttackSpeed).ToString ("N1") + "<size=40>s</size>",
            PlayData.gatlingGunStat.GetDamage().ToString("N1"), 0.ToString(),
            PlayData.gatlingGunStat.GetRunTime().ToString("N1") + "<size=40>s</size>"});
    }
}
public class LaserUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.LaserLv.ToString ()))
        {
            // A missing LaserLv key leaves originLv as it is.
            PlayData.laserStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.LaserLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.laserStat.sp))
        {
            return;
        }

        if (PlayData.laserStat.GetTotalLv () >= PlayData.laserStat.maxLv && PlayData.laserStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.laserStat.sp);
        // Each successful call adds exactly one level.
        PlayData.laserStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.laserStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.LaserLv.ToString (), PlayData.laserStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The run-time slot uses the raw defaultRunTime rather than a getter, and range takes the
        // last slot; attack speed is printed without inversion.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.laserStat.GetTotalLv () + 1,
            PlayData.laserStat.sp,
            new string[] { PlayData.laserStat.GetAttackSpeed().ToString("N1") + "<size=40>s</size>",
            PlayData.laserStat.GetDamage().ToString("N1"),
            PlayData.laserStat.defaultRunTime.ToString("N1") + "<size=40>s</size>",
            PlayData.laserStat.GetRange().ToString("N1")});
    }
}
public class MineUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.MineLv.ToString ()))
        {
            PlayData.mineStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.MineLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.mineStat.sp))
        {
            return;
        }

        if (PlayData.mineStat.GetTotalLv () >= PlayData.mineStat.maxLv && PlayData.mineStat.maxLv != -1)
        {
            return;
        }

        // The charge and the level rise both happen within one call, with no save; SetData must
        // follow to keep the level.
        SpManager.instance.MinusSp (PlayData.mineStat.sp);
        PlayData.mineStat.originLv++;
    }

    public override void Reset ()
    {
        // A reset to 0 shows as level 1 in the UI because of the + 1 there.
        PlayData.mineStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.MineLv.ToString (), PlayData.mineStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The last string is the mine count with one decimal, so 3 shows as 3.0; push sits in the
        // third slot.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.mineStat.GetTotalLv () + 1,
            PlayData.mineStat.sp,
            new string[] { (1f / PlayData.mineStat.defaultAttackSpeed).ToString ("N1") + "<size=40>s</size>",
            PlayData.mineStat.GetDamage().ToString("N1"),
            PlayData.mineStat.GetPush().ToString("N1"),
            PlayData.mineStat.GetMineCount().ToString("N1")});
    }
}
public class NormalGunUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.NormalLv.ToString ()))
        {
            PlayData.normalGunStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.NormalLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.normalGunStat.sp))
        {
            return;
        }

        // The cap test uses >=, so a unit whose total level equals maxLv can no longer be
        // upgraded.
        if (PlayData.normalGunStat.GetTotalLv () >= PlayData.normalGunStat.maxLv && PlayData.normalGunStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.normalGunStat.sp);
        PlayData.normalGunStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.normalGunStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.NormalLv.ToString (), PlayData.normalGunStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // The rate comes from GetAttackSpeed and is inverted, so 2 shows as 0.5. The percentage
        // uses supportDoubleShotRatio directly rather than a getter, as the bomb does.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.normalGunStat.GetTotalLv () + 1,
            PlayData.normalGunStat.sp,
            new string[] { (1f / PlayData.normalGunStat.GetAttackSpeed()).ToString ("N1") + "<size=40>s</size>",
            PlayData.normalGunStat.GetDamage().ToString("N1"), 0.ToString(),
            (PlayData.normalGunStat.supportDoubleShotRatio * 100f).ToString("N1") + "<size=40>%</size>"});
    }
}
public class PusherUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.PusherLv.ToString ()))
        {
            PlayData.pusherStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.PusherLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        if (!SpManager.instance.HasEnoughSp (PlayData.pusherStat.sp))
        {
            return;
        }

        if (PlayData.pusherStat.GetTotalLv () >= PlayData.pusherStat.maxLv && PlayData.pusherStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.pusherStat.sp);
        PlayData.pusherStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.pusherStat.originLv = 0;
    }

    public override void SetData ()
    {
        // Writes the current originLv, whether it came from LoadData, Upgrade or Reset.
        DataLoader.Save (DataLoader.UnitLv.PusherLv.ToString (), PlayData.pusherStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // Damage is a literal 0; push fills the third slot and the inverted GetAttackSpeed fills
        // the first.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.pusherStat.GetTotalLv () + 1,
            PlayData.pusherStat.sp,
            new string[] { (1f / PlayData.pusherStat.GetAttackSpeed()).ToString ("N1") + "<size=40>s</size>",
            0.ToString(),
            PlayData.pusherStat.GetPush().ToString("N1"),
            (PlayData.pusherStat.supportDoubleShotRatio * 100f).ToString("N1") + "<size=40>%</size>"});
    }
}
public class RailGunUpgradeCommand : UnitUpgradeCommand
{
    public override void LoadData ()
    {
        if (DataLoader.CheckKey (DataLoader.UnitLv.RailGunLv.ToString ()))
        {
            PlayData.railGunStat.originLv = DataLoader.LoadToInt (DataLoader.UnitLv.RailGunLv.ToString ());
        }
    }

    public override void Upgrade ()
    {
        // Returning early changes nothing, so a failed upgrade can be tried again once there is
        // enough SP.
        if (!SpManager.instance.HasEnoughSp (PlayData.railGunStat.sp))
        {
            return;
        }

        if (PlayData.railGunStat.GetTotalLv () >= PlayData.railGunStat.maxLv && PlayData.railGunStat.maxLv != -1)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.railGunStat.sp);
        PlayData.railGunStat.originLv++;
    }

    public override void Reset ()
    {
        // The rail gun also restarts at 0 and is saved only through SetData.
        PlayData.railGunStat.originLv = 0;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.UnitLv.RailGunLv.ToString (), PlayData.railGunStat.originLv);
    }

    public override void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index)
    {
        // Push is printed with default formatting rather than N1, so its number of decimals is not
        // fixed; the other three strings follow the normal gun's layout.
        unitSkillUIManager.SetUnitStatText (index,
            PlayData.railGunStat.GetTotalLv () + 1,
            PlayData.railGunStat.sp,
            new string[] { (1f / PlayData.railGunStat.GetAttackSpeed()).ToString ("N1") + "<size=40>s</size>",
            PlayData.railGunStat.GetDamage().ToString("N1"),
            PlayData.railGunStat.GetPush().ToString(),
            (PlayData.railGunStat.supportDoubleShotRatio * 100f).ToString("N1") + "<size=40>%</size>"});
    }
}
