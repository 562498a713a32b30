/*
 * Wraps PlayerPrefs for ints and bools, and every save is flushed to disk straight away. The
 * numbered enums give one key per aircraft, core, core slot or unit slot. Their names are the
 * stored keys, so renaming or reordering a member leaves its saved value behind under the old key.
 */
using UnityEngine;

/// <summary>
/// Saves and loads the play data as PlayerPrefs keys; the keys are the enum members' names.
/// </summary>
public static class DataLoader
{
    public enum PlayDataKey
    {
        Coin,
        Cash,
        Stage,
        CurrentSp,
        FullSp,
        AttackSpeedLv,
        DamageLv,
        PushLv,
        CurrentAircraft,
        Ending
    }
    public enum AircraftLv
    {
        /// <summary>
        /// Fourteen keys, AircraftLv0 to AircraftLv13, with the number being the aircraft index.
        /// </summary>
        AircraftLv0, AircraftLv1, AircraftLv2, AircraftLv3, AircraftLv4, AircraftLv5, AircraftLv6,
        AircraftLv7, AircraftLv8, AircraftLv9, AircraftLv10, AircraftLv11, AircraftLv12, AircraftLv13
    }
    public enum AircraftCount
    {
        AircraftCount0, AircraftCount1, AircraftCount2, AircraftCount3, AircraftCount4, AircraftCount5, AircraftCount6,
        AircraftCount7, AircraftCount8, AircraftCount9, AircraftCount10, AircraftCount11, AircraftCount12, AircraftCount13
    }
    public enum CoreLv
    {
        /// <summary>
        /// Twenty-eight keys, CoreLv0 to CoreLv27, with the number being the index into
        /// PlayData.cores.
        /// </summary>
        CoreLv0, CoreLv1, CoreLv2, CoreLv3, CoreLv4, CoreLv5, CoreLv6, CoreLv7, CoreLv8, CoreLv9,
        CoreLv10, CoreLv11, CoreLv12, CoreLv13, CoreLv14, CoreLv15, CoreLv16, CoreLv17, CoreLv18, CoreLv19,
        CoreLv20, CoreLv21, CoreLv22, CoreLv23, CoreLv24, CoreLv25, CoreLv26, CoreLv27
    }
    public enum CoreCount
    {
        CoreCount0, CoreCount1, CoreCount2, CoreCount3, CoreCount4, CoreCount5, CoreCount6, CoreCount7, CoreCount8, CoreCount9,
        CoreCount10, CoreCount11, CoreCount12, CoreCount13, CoreCount14, CoreCount15, CoreCount16, CoreCount17, CoreCount18, CoreCount19,
        CoreCount20, CoreCount21, CoreCount22, CoreCount23, CoreCount24, CoreCount25, CoreCount26, CoreCount27
    }
    public enum CoreSlot
    {
        /// <summary>
        /// Five keys, one for each entry of CoreEquipManager.coreSlotList.
        /// </summary>
        CoreSlot0, CoreSlot1, CoreSlot2, CoreSlot3, CoreSlot4
    }
    public enum UnitSlot
    {
        UnitSlot0, UnitSlot1, UnitSlot2, UnitSlot3
    }
    public enum UnitLv
    {
        BlackHoleLv,
        BombLv,
        EMPLv,
        E_TrapLv,
        FrozenBeamLv,
        GatlingLv,
        LaserLv,
        MineLv,
        NormalLv,
        PusherLv,
        RailGunLv
    }
    /// <summary>
    /// In ShopManager's package order: no ads, spaceship, legend unit, legend spaceship.
    /// </summary>
    public enum Package
    {
        Pack1,
        Pack2,
        Pack3,
        Pack4
    }
    public enum Item
    {
        GoldSpaceshipBoxCount
    }
    public enum PurchasedUnit
    {
        PurchasedUnit11,
        PurchasedUnit12
    }
    public enum SoundKey
    {
        Bgm,
        Esm
    }
    public enum Appsflyer
    {
        Stage1Start,
        EquipTurret
    }

    public static bool CheckKey(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// A missing key reads -1.
    /// </summary>
    public static int LoadToInt(string key)
    {
        // A stored 0 reads 0, so -1 separates a missing key from a saved value, unless -1 itself
        // was saved.
        return PlayerPrefs.GetInt(key, -1);
    }

    public static bool LoadToBool(string key)
    {
        // A missing key reads false, and so does any stored value other than 1.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void Save(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        // PlayerPrefs.Save writes to disk on every call, so each value is kept even if the app
        // closes right after.
        PlayerPrefs.Save();
    }

    public static void Save(string key, bool value)
    {
        // Bools share the int storage: true is stored as 1 and false as 0, which LoadToBool reads
        // back.
        Save(key, value ? 1 : 0);
    }
}
