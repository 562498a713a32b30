/// <summary>
/// Three stat commands, for attack speed, damage and push, share one pattern over their PlayData
/// stat. LoadData reads the saved origin level if its key exists. Upgrade spends SP at the current
/// price and raises the origin level by one, unless SP is short or the capped total level is
/// reached. Reset sets the origin level back to 1. Upgrade and Reset change memory only, and
/// SetData is what writes the level to storage. The two UI methods show the stat, its levels and
/// its price in the row given by index.
/// </summary>
public class UpgradeAttackSpeedCommand : UpgradeCommand
{
    public override void LoadData ()
    {
        if (!DataLoader.CheckKey (DataLoader.PlayDataKey.AttackSpeedLv.ToString ()))
        {
            return;
        }
        // With no saved key, originLv keeps whatever value it already has.
        PlayData.playerAttackSpeedStat.originLv = DataLoader.LoadToInt (DataLoader.PlayDataKey.AttackSpeedLv.ToString ());
    }

    public override void Upgrade ()
    {
        // 돈이 충분하지 않다면
        if (!SpManager.instance.HasEnoughSp (PlayData.playerAttackSpeedStat.GetSpPrice ()))
        {
            return;
        }

        // 최대 레벨보다 높을 경우
        if (PlayData.playerAttackSpeedStat.maxLv != -1 &&
            PlayData.playerAttackSpeedStat.GetTotalLv () >= PlayData.playerAttackSpeedStat.maxLv)
        {
            // A maxLv of -1 means no cap; the cap is tested against GetTotalLv, not against
            // originLv alone.
            return;
        }

        // The price is read again here, before the level rises, so the SP charged matches the
        // amount just checked.
        SpManager.instance.MinusSp (PlayData.playerAttackSpeedStat.GetSpPrice ());
        PlayData.playerAttackSpeedStat.originLv++;
    }

    public override void Reset ()
    {
        // Stat levels restart at 1, whereas unit levels restart at 0.
        PlayData.playerAttackSpeedStat.originLv = 1;
    }

    public override void SetData ()
    {
        // Saved under the AttackSpeedLv key that LoadData reads back.
        DataLoader.Save (DataLoader.PlayDataKey.AttackSpeedLv.ToString (), PlayData.playerAttackSpeedStat.originLv);
    }

    public override void SetDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index)
    {
        // Passes the total stat with the origin and support levels shown apart, plus the price of
        // the next upgrade.
        passiveSkillUIManager.SetPlayerStatText (index,
            PlayData.playerAttackSpeedStat.GetTotalStat (),
            PlayData.playerAttackSpeedStat.originLv,
            PlayData.playerAttackSpeedStat.supportLv,
            PlayData.playerAttackSpeedStat.GetSpPrice ());
    }

    public override void SetSupportDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index)
    {
        // Only the support level is shown in this row.
        passiveSkillUIManager.SetSupportStatText (index, PlayData.playerAttackSpeedStat.supportLv);
    }
}

public class UpgradeDamageCommand : UpgradeCommand
{
    public override void LoadData ()
    {
        if (!DataLoader.CheckKey (DataLoader.PlayDataKey.DamageLv.ToString ()))
        {
            return;
        }
        // Same pattern as attack speed, under the DamageLv key.
        PlayData.playerDamageStat.originLv = DataLoader.LoadToInt (DataLoader.PlayDataKey.DamageLv.ToString ());
    }

    public override void Upgrade ()
    {
        // 돈이 충분하지 않다면
        if (!SpManager.instance.HasEnoughSp (PlayData.playerDamageStat.GetSpPrice ()))
        {
            return;
        }

        // 최대 레벨보다 높을 경우
        if (PlayData.playerDamageStat.maxLv != -1 &&
            PlayData.playerDamageStat.GetTotalLv () >= PlayData.playerDamageStat.maxLv)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.playerDamageStat.GetSpPrice ());
        // The level rises only after SP is taken, one level per call.
        PlayData.playerDamageStat.originLv++;
    }

    public override void Reset ()
    {
        PlayData.playerDamageStat.originLv = 1;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.PlayDataKey.DamageLv.ToString (), PlayData.playerDamageStat.originLv);
    }

    public override void SetDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index)
    {
        passiveSkillUIManager.SetPlayerStatText (index,
            PlayData.playerDamageStat.GetTotalStat (),
            PlayData.playerDamageStat.originLv,
            PlayData.playerDamageStat.supportLv,
            PlayData.playerDamageStat.GetSpPrice ());
    }

    public override void SetSupportDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index)
    {
        passiveSkillUIManager.SetSupportStatText (index, PlayData.playerDamageStat.supportLv);
    }
}

public class UpgradePushCommand : UpgradeCommand
{
    public override void LoadData ()
    {
        if (!DataLoader.CheckKey (DataLoader.PlayDataKey.PushLv.ToString ()))
        {
            return;
        }
        // Push level is read under PushLv; a missing key leaves it unchanged.
        PlayData.playerPushStat.originLv = DataLoader.LoadToInt (DataLoader.PlayDataKey.PushLv.ToString ());
    }

    public override void Upgrade ()
    {
        // 돈이 충분하지 않다면
        if (!SpManager.instance.HasEnoughSp (PlayData.playerPushStat.GetSpPrice ()))
        {
            return;
        }

        // 최대 레벨보다 높을 경우
        if (PlayData.playerPushStat.maxLv != -1 &&
            PlayData.playerPushStat.GetTotalLv () >= PlayData.playerPushStat.maxLv)
        {
            return;
        }

        SpManager.instance.MinusSp (PlayData.playerPushStat.GetSpPrice ());
        PlayData.playerPushStat.originLv++;
    }

    public override void Reset ()
    {
        // Push also restarts at level 1 and is not saved until SetData runs.
        PlayData.playerPushStat.originLv = 1;
    }

    public override void SetData ()
    {
        DataLoader.Save (DataLoader.PlayDataKey.PushLv.ToString (), PlayData.playerPushStat.originLv);
    }

    public override void SetDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index)
    {
        passiveSkillUIManager.SetPlayerStatText (index,
            PlayData.playerPushStat.GetTotalStat (),
            PlayData.playerPushStat.originLv,
            PlayData.playerPushStat.supportLv,
            PlayData.playerPushStat.GetSpPrice ());
    }

    public override void SetSupportDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index)
    {
        passiveSkillUIManager.SetSupportStatText (index, PlayData.playerPushStat.supportLv);
    }
}
