public class AircraftUpgradeGodCommand
{
    public void Upgrade(AircraftUpgradeUIManager aircraftUpgradeUIManager) 
    {
        int newLv = 0;

        // Requires each of aircraft 10, 11 and 12 to be levelled or owned at least once.
        for (int i = 0; i < 3; i++)
        {
            if (PlayData.aircrafts[10 + i].lv == 0 && PlayData.aircrafts[10 + i].count == 0) return;
        }       

        // The last entry is the combined aircraft; its level is the sum of all others, e.g. total
        // 23 gives attack speed 4.
        for (int i = 0; i < PlayData.aircrafts.Length - 1; i++)
        {
            newLv += PlayData.aircrafts[i].lv;
        }

        // An equipped God's change reaches the support levels, as AircraftUpgradeCommand does for the
        // others; at start the equip manager is not up yet and adds the whole levels itself.
        if (AircraftEquipManager.instance != null && AircraftEquipManager.instance.currentAircraftNum == PlayData.aircrafts.Length - 1)
        {
            PlayData.playerAttackSpeedStat.supportLv += newLv / 5 - PlayData.aircrafts[PlayData.aircrafts.Length - 1].attackSpeedLv;
            PlayData.playerDamageStat.supportLv += newLv - PlayData.aircrafts[PlayData.aircrafts.Length - 1].damageLv;
            PlayData.playerPushStat.supportLv += newLv - PlayData.aircrafts[PlayData.aircrafts.Length - 1].pushLv;
        }

        PlayData.aircrafts[PlayData.aircrafts.Length - 1].lv = newLv;
        PlayData.aircrafts[PlayData.aircrafts.Length - 1].attackSpeedLv = newLv / 5;
        PlayData.aircrafts[PlayData.aircrafts.Length - 1].damageLv = newLv;
        PlayData.aircrafts[PlayData.aircrafts.Length - 1].pushLv = newLv;

        aircraftUpgradeUIManager.SetOtherGodLineBright();
    }
}
