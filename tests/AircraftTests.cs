/*
 * Tests of aircraft cards, equipping and draws, run through the HostTest helpers. Each test seeds
 * saved integer keys with Seed and starts the station with Station. It then drives the game with
 * Do, whose command strings either click a manager method with an optional argument or show an
 * object, and asserts on the text Do returns. Results are also read back through Saved and through
 * static state such as PlayData. Draws seed UnityEngine.Random first, so which aircraft a draw
 * adds rests on the Random stub's System.Random sequence.
 */
using Percent.Event;
using Xunit;

public class AircraftTests : HostTest
{
    [Fact]
    public void OpeningACardShowsItAndEquippingItIsSavedAcrossARestart()
    {
        Seed(("AircraftLv2", 2), ("AircraftCount2", 1));
        Station();
        // Aircraft 2 is seeded with level 2 and count 1, so its opened card is expected to show
        // "Lv.2" and "1/3".
        string card = Do("click AircraftEquipManager OnClickCard 2", "click AircraftEquipManager OnClickOpenCard 2", "show AircraftEquipUIManager");
        Assert.Contains("cardPanelAnimator: state Open", card);
        Assert.Contains("nameText: text \"LENTREE\"", card);
        Assert.Contains("gradeText: text \"Normal\"", card);
        Assert.Contains("countText: text \"1/3\"", card);
        Assert.Contains("levelText: text \"Lv.2\"", card);
        Assert.Contains("statTexts1: text \"8\"", card);
        // Equipping closes the card and saves CurrentAircraft as 2. The booster sprite must then
        // take the Normal grade colour.
        string equipped = Do("click AircraftEquipManager OnClickEquipButton", "show AircraftEquipUIManager", "show PassiveSkillUIManager");
        Assert.Contains("cardPanelAnimator: state Close", equipped);
        Assert.Contains("D</color></size> +Lv.8", equipped);
        Assert.Equal(2, Saved("CurrentAircraft"));
        Assert.Equal(AircraftSpriteManager.instance.GetAircraftGradeColor((int)Aircraft.Grade.Normal),
            GameHost.Find("Player/Booster").GetComponent<UnityEngine.SpriteRenderer>().color);
        Assert.Contains("state Close", Do("click AircraftEquipManager OnClickOpenCard 0", "click AircraftEquipManager OnClickQuitPanel",
            "show AircraftEquipUIManager/cardPanelAnimator"));

        // A second Station call checks that the equip is read back: aircraft 2 is still current
        // and the D bonus is still Lv.8.
        Station();
        Assert.Equal(2, AircraftEquipManager.instance.currentAircraftNum);
        Assert.Contains("D</color></size> +Lv.8", Do("show PassiveSkillUIManager"));
    }

    [Fact]
    public void AnAircraftWithFewerCoreSlotsReleasesTheCoresBeyondThem()
    {
        Seed(("CurrentAircraft", 4), ("AircraftLv1", 1), ("CoreLv0", 1), ("CoreCount0", 1), ("CoreLv1", 1), ("CoreCount1", 1), ("CoreSlot0", 0), ("CoreSlot1", 1));
        Station();
        Assert.Contains("P</color></size> +Lv.3", Do("show PassiveSkillUIManager"));
        // Aircraft 4 starts with cores 0 and 1 in slots 0 and 1. After aircraft 1 is equipped,
        // slot 1 is expected to be locked, empty and saved as -1, while slot 0 keeps core 0, and
        // the P bonus falls from Lv.3 to Lv.1.
        string s = Do("click AircraftEquipManager OnClickOpenCard 1", "click AircraftEquipManager OnClickEquipButton",
            "show CoreEquipUIManager", "show PassiveSkillUIManager", "show AircraftEquipUIManager");
        Assert.Contains("slotImages0: sprite coreSprites0", s);
        Assert.Contains("slotImages1: sprite noSlotSprite", s);
        Assert.Contains("P</color></size> +Lv.1", s);
        Assert.Contains("slotLockImages1: shown", s);
        Assert.Equal(0, Saved("CoreSlot0"));
        Assert.Equal(-1, Saved("CoreSlot1"));
    }

    // One crystal draw (300) in the open aircraft popup; the seed picks the aircraft (SpaceCraftBox.DoGetCha).
    void Draw(int seed)
    {
        UnityEngine.Random.InitState(seed);
        Do("click ShopManager OnClickBuyAircraftBox", "click ShopManager OnClickCloseAircraftGetChaResult");
    }

    [Fact]
    public void ADrawLevelsTheAircraftOnlyWhenItsCountReachesMaxCount()
    {
        Seed(("Cash", 600), ("AircraftLv1", 1), ("AircraftCount1", 1), ("AircraftCount3", 2));
        Station();
        Do("click ShopManager OnClickOpenAircraftGetChaPopUp");
        // One draw takes Cash from 600 to 300, and aircraft 1 is expected to go from Lv.1 to Lv.2
        // with its count shown as 1/3.
        Draw(8);
        string s = Do("show AircraftUpgradeUIManager/AircraftCard1");
        Assert.Contains("CountText: text \"1/3\"", s);
        Assert.Contains("LvText: text \"Lv.2\"", s);
        Assert.Equal((2, 1, 300), (Saved("AircraftLv1"), Saved("AircraftCount1"), Saved("Cash")));
        // Aircraft 3 has a count of 2 and no seeded level. After this draw its card shows 3/1 yet
        // stays at Lv.0.
        Draw(0);
        s = Do("show AircraftUpgradeUIManager/AircraftCard3");
        Assert.Contains("CountText: text \"3/1\"", s);
        Assert.Contains("LvText: text \"Lv.0\"", s);
    }

    [Fact]
    public void OnlyTheEquippedAircraftsLevelUpRaisesSupportLevels()
    {
        Seed(("Cash", 600), ("AircraftLv2", 1), ("AircraftCount2", 1), ("AircraftLv3", 1), ("AircraftCount3", 1), ("CurrentAircraft", 2));
        Station();
        Do("click ShopManager OnClickOpenAircraftGetChaPopUp");
        Draw(2);
        Draw(0);
        // Aircraft 3 is not equipped and reaches Lv.2, while the support levels are expected to be
        // damage 8 and push 0.
        Assert.Equal((8, 0, 2), (PlayData.playerDamageStat.supportLv, PlayData.playerPushStat.supportLv, Saved("AircraftLv3")));
    }

    [Fact]
    public void TheGodAircraftsLevelIsTheSumOfAllLevelsOnceEveryLegendIsOwned()
    {
        Seed(("AircraftLv10", 1), ("AircraftCount10", 1), ("AircraftLv11", 2), ("AircraftCount11", 1), ("AircraftLv5", 3), ("AircraftCount5", 1));
        Station();
        Assert.Contains("LvText: text \"Lv.0\"", Do("show AircraftUpgradeUIManager/AircraftCard13"));
        IapManager.AnswerPaidForTests(true);
        UnityEngine.Random.InitState(0);
        // With the purchase answered as paid and the seed 0, the legend pack is expected to bring
        // aircraft 12 to Lv.1 and aircraft 13 from Lv.0 to Lv.8.
        Do("click ShopManager OnClickBuyLegendSpaceshipPack");
        Assert.Contains("LvText: text \"Lv.8\"", Do("show AircraftUpgradeUIManager/AircraftCard13"));
        Assert.Equal((1, 8), (Saved("AircraftLv12"), Saved("AircraftLv13")));
        Assert.Equal((8, 1), (PlayData.aircrafts[13].damageLv, PlayData.aircrafts[13].attackSpeedLv));
    }

    [Fact]
    public void AnEquippedGodsRiseReachesSupportLevelsSoEquippingAnotherLeavesThemAsBefore()
    {
        Seed(("Cash", 300), ("AircraftLv5", 10), ("AircraftCount5", 1), ("AircraftLv10", 1), ("AircraftCount10", 1),
            ("AircraftLv11", 1), ("AircraftCount11", 1), ("AircraftLv12", 1), ("AircraftCount12", 1), ("CurrentAircraft", 13));
        Station();
        Assert.Contains("D</color></size> +Lv.14", Do("show PassiveSkillUIManager"));
        Do("click ShopManager OnClickOpenAircraftGetChaPopUp");
        // With aircraft 13 equipped, the draw seeded with 58 is expected to lift D from Lv.14 to
        // Lv.15 and S to Lv.3. Equipping aircraft 0 afterwards must reset D, P and S to Lv.0.
        Draw(58);
        string s = Do("show PassiveSkillUIManager");
        Assert.Contains("D</color></size> +Lv.15", s);
        Assert.Contains("S</color></size> +Lv.3", s);
        s = Do("click AircraftEquipManager OnClickOpenCard 0", "click AircraftEquipManager OnClickEquipButton", "show PassiveSkillUIManager");
        Assert.Contains("D</color></size> +Lv.0", s);
        Assert.Contains("P</color></size> +Lv.0", s);
        Assert.Contains("S</color></size> +Lv.0", s);
    }
}
