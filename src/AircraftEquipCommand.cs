/// <summary>
/// Keeps the player's attack speed, damage and push support levels in step with the equipped
/// aircraft. LoadData restores the saved aircraft index and adds that aircraft's three levels. If
/// no key is saved, it keeps the manager's current index. Equip removes the old aircraft's levels,
/// switches the index and adds the new aircraft's levels. As a result, the support levels hold one
/// aircraft's share, provided LoadData runs once before any Equip.
/// </summary>
public class AircraftEquipCommand
{
    public void LoadData()
    {
        if (DataLoader.CheckKey(DataLoader.PlayDataKey.CurrentAircraft.ToString()))
        {
            AircraftEquipManager.instance.currentAircraftNum = DataLoader.LoadToInt(DataLoader.PlayDataKey.CurrentAircraft.ToString());
        }

        // Adding instead of assigning keeps what other sources put into supportLv, but a second
        // LoadData call would add the aircraft's levels twice.
        PlayData.playerAttackSpeedStat.supportLv += PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].attackSpeedLv;
        PlayData.playerDamageStat.supportLv += PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].damageLv;
        PlayData.playerPushStat.supportLv += PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].pushLv;
    }

    public void Equip(int index)
    {
        // Removing the old share first makes re-equipping the same index a no-op: supportLv 7 with
        // damageLv 3 gives 7 - 3 + 3 = 7.
        PlayData.playerAttackSpeedStat.supportLv -= PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].attackSpeedLv;
        PlayData.playerDamageStat.supportLv -= PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].damageLv;
        PlayData.playerPushStat.supportLv -= PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].pushLv;

        AircraftEquipManager.instance.currentAircraftNum = index;
        PlayData.playerAttackSpeedStat.supportLv += PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].attackSpeedLv;
        PlayData.playerDamageStat.supportLv += PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].damageLv;
        PlayData.playerPushStat.supportLv += PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].pushLv;
    }
}
