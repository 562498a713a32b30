/// <summary>
/// Restores and raises each aircraft's level, and its copy target and three stat levels follow from
/// that level. LoadData reads the saved level and count for one index, keeping current values when
/// a key is missing. It then rebuilds maxCount as lv + 1 and each stat level as rise value times
/// lv. Upgrade spends a full set of copies for one level and adds the same rises. It also adds them
/// to the player's support levels when that aircraft is equipped, matching the equip command's
/// bookkeeping.
/// </summary>
public class AircraftUpgradeCommand
{
    public void LoadData(int index) 
    {       
        // Casting the index to each enum turns it into that enum's name, which serves as the save
        // key, one enum for level and one for count.
        if (DataLoader.CheckKey(((DataLoader.AircraftLv)index).ToString()))
        {
            PlayData.aircrafts[index].lv = DataLoader.LoadToInt(((DataLoader.AircraftLv)index).ToString());
        }

        if (DataLoader.CheckKey(((DataLoader.AircraftCount)index).ToString()))
        {
            PlayData.aircrafts[index].count = DataLoader.LoadToInt(((DataLoader.AircraftCount)index).ToString());
        }

        // One more copy is needed per level, e.g. lv 2 gives maxCount 3.
        PlayData.aircrafts[index].maxCount = 1 + PlayData.aircrafts[index].lv;

        PlayData.aircrafts[index].attackSpeedLv = PlayData.aircrafts[index].attackSpeedLvRiseValue * PlayData.aircrafts[index].lv;
        PlayData.aircrafts[index].damageLv = PlayData.aircrafts[index].damageLvRiseValue * PlayData.aircrafts[index].lv;
        PlayData.aircrafts[index].pushLv = PlayData.aircrafts[index].pushLvRiseValue * PlayData.aircrafts[index].lv;
    }

    public void Upgrade(int index) 
    {
        // Only an exact match passes, so a count below or above maxCount leaves the aircraft
        // unchanged.
        if (PlayData.aircrafts[index].count != PlayData.aircrafts[index].maxCount) return;

        PlayData.aircrafts[index].lv += 1;

        PlayData.aircrafts[index].maxCount = 1 + PlayData.aircrafts[index].lv;
        // The count restarts at 1, not 0, so the next level needs lv more copies, e.g. 1 of 4
        // after reaching lv 3.
        PlayData.aircrafts[index].count = 1;
        // Adding one rise value gives the same result as LoadData's rise times lv, e.g. rise 2
        // from lv 3 to 4: 6 + 2 = 8 = 2 × 4.
        PlayData.aircrafts[index].attackSpeedLv += PlayData.aircrafts[index].attackSpeedLvRiseValue;
        PlayData.aircrafts[index].damageLv += PlayData.aircrafts[index].damageLvRiseValue;
        PlayData.aircrafts[index].pushLv += PlayData.aircrafts[index].pushLvRiseValue;

        // Only the equipped aircraft's levels are counted in supportLv, so only its upgrade raises
        // the player's stats.
        if (index == AircraftEquipManager.instance.currentAircraftNum)
        {
            PlayData.playerAttackSpeedStat.supportLv += PlayData.aircrafts[index].attackSpeedLvRiseValue;
            PlayData.playerDamageStat.supportLv += PlayData.aircrafts[index].damageLvRiseValue;
            PlayData.playerPushStat.supportLv += PlayData.aircrafts[index].pushLvRiseValue;
        }
    }
}
