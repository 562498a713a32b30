/*
 * Drives the core screens through typed clicks and checks card texts, coin, slot sprites and the
 * passive stat line against the saved CoreLv, CoreCount and CoreSlot keys. The tests cover upgrade
 * cost and copies, which shortfall is reported first, equip and release, and refusals of a second
 * equip. A restart checks what must come back from the save file.
 */
using Xunit;

public class CoreTests : HostTest
{
    [Fact]
    public void UpgradeSpendsCoinAndMaxCountCopiesCarriesTheRestOverAndIsSavedAcrossARestart()
    {
        Seed(("CoreLv0", 1), ("CoreCount0", 5), ("Coin", 10000));
        Station();
        // Card 0 is opened first, so the later UpgradeCore and equip clicks act on that card.
        string before = Do("click CoreEquipManager OnClickCoreCard 0", "show CoreEquipUIManager", "show CoreUpgradeUIManager/CoreCard0");
        Assert.Contains("priceText: text \"600\"", before);
        Assert.Contains("ArrowImage: shown", before);
        string after = Do("click CoreUpgradeManager UpgradeCore", "show CoreEquipUIManager", "show CoreUpgradeUIManager/CoreCard0",
            "show MoneyUIManager", "show PassiveSkillUIManager");
        Assert.Contains("LevelImage/Text: text \"LV.2\"", after);
        // Worked case: the 5 copies less the 2 that level 1 uses leaves 3, shown against the 4
        // that level 2 needs, so the arrow turns off. Coin goes 10000 - 600 = 9400, and the next
        // price rises by 100 to 700.
        Assert.Contains("CountText: text \"3/4\"", after);
        Assert.Contains("priceText: text \"700\"", after);
        Assert.Contains("ArrowImage: off", after);
        Assert.Contains("fullCoinText: text \"9400\"", after);
        // The passive skill line carries the core's level, so it moves to +Lv.2 with the upgrade.
        Assert.Contains("D</color></size> +Lv.2", after);
        Assert.Equal(2, Saved("CoreLv0"));
        Assert.Equal(3, Saved("CoreCount0"));
        Assert.Equal(9400, Saved("Coin"));

        // Restarting the host reloads from the save file, so the count and the passive line must
        // come back from CoreLv0 and CoreCount0.
        Station();
        string restarted = Do("show CoreUpgradeUIManager/CoreCard0", "show PassiveSkillUIManager");
        Assert.Contains("CountText: text \"3/4\"", restarted);
        Assert.Contains("D</color></size> +Lv.2", restarted);
    }

    [Fact]
    public void TooFewCopiesSayNotEnoughCoreAndSpendNothing()
    {
        Seed(("CoreLv0", 1), ("CoreCount0", 1), ("Coin", 10000));
        Station();
        string s = Do("click CoreEquipManager OnClickCoreCard 0", "click CoreUpgradeManager UpgradeCore", "show CoreUpgradeUIManager", "show MoneyUIManager");
        // Coin is ample here, so only the copy check can fail: one copy is below the 2 that level
        // 1 uses.
        Assert.Contains("notEnoughtText: text \"Not Enough Core\"", s);
        Assert.Contains("fullCoinText: text \"10000\"", s);
        Assert.Equal(1, Saved("CoreLv0"));
    }

    [Fact]
    public void TooLittleCoinSaysNotEnoughGoldBeforeCopiesAreChecked()
    {
        Seed(("CoreLv0", 1), ("CoreCount0", 1), ("Coin", 599));
        Station();
        string s = Do("click CoreEquipManager OnClickCoreCard 0", "click CoreUpgradeManager UpgradeCore", "show CoreUpgradeUIManager", "show MoneyUIManager");
        // 599 is one coin short of the 600 price and the single copy is also short, yet only the
        // gold message shows, so coin is checked before copies.
        Assert.Contains("notEnoughText: text \"Not Enough Gold\"", s);
        Assert.DoesNotContain("Not Enough Core", s);
        Assert.Equal(599, Saved("Coin"));
    }

    [Fact]
    public void UpgradingAnEquippedCoreReappliesItAtTheNewLevel()
    {
        Seed(("CoreLv0", 1), ("CoreCount0", 2), ("CoreSlot0", 0), ("Coin", 1000));
        Station();
        // Core 0 in slot 0 gives +Lv.3 at level 1 and +Lv.6 at level 2, so the upgrade reapplies
        // the equipped core at the new level without a second equip click.
        Assert.Contains("D</color></size> +Lv.3", Do("show PassiveSkillUIManager"));
        Assert.Contains("D</color></size> +Lv.6", Do("click CoreEquipManager OnClickCoreCard 0", "click CoreUpgradeManager UpgradeCore", "show PassiveSkillUIManager"));
    }

    [Fact]
    public void EquipPutsTheCoreInASlotAppliesItsEffectAndReleaseRemovesItAcrossARestart()
    {
        Seed(("CoreLv0", 2), ("CoreCount0", 1));
        Station();
        // The first stat reads 3.0 with nothing equipped and 7.0 with level 2 core 0 in slot 0.
        // Release goes through OnClickSlotButton and writes -1 back to CoreSlot0.
        Assert.Contains("playerStatText0: text \"3.0\"", Do("show PassiveSkillUIManager"));
        string s = Do("click CoreEquipManager OnClickCoreCard 0", "click CoreEquipManager OnClickEquipButton", "show CoreEquipUIManager", "show PassiveSkillUIManager");
        Assert.Contains("slotImages0: sprite coreSprites0", s);
        Assert.Contains("cardPanelAnimator: state Close", s);
        Assert.Contains("playerStatText0: text \"7.0\"", s);
        Assert.Equal(0, Saved("CoreSlot0"));

        Station();
        Assert.Contains("playerStatText0: text \"7.0\"", Do("show PassiveSkillUIManager"));
        s = Do("click CoreEquipManager OnClickSlotButton 0", "show CoreEquipUIManager", "show PassiveSkillUIManager");
        Assert.Contains("slotImages0: sprite noSlotSprite", s);
        Assert.Contains("playerStatText0: text \"3.0\"", s);
        Assert.Equal(-1, Saved("CoreSlot0"));
    }

    [Fact]
    public void EquipWithoutAFreeSlotSaysFullAndTheSameCoreTwiceSaysAlready()
    {
        Seed(("CoreLv0", 1), ("CoreCount0", 1), ("CoreLv2", 1), ("CoreCount2", 1), ("CoreSlot0", 0));
        Station();
        string full = Do("click CoreEquipManager OnClickCoreCard 2", "click CoreEquipManager OnClickEquipButton", "show CoreEquipUIManager");
        // With core 0 already in slot 0, core 2 is refused and slot 1 stays empty in this setup.
        // Equipping core 0 again is refused as well, with its own message.
        Assert.Contains("notEnoughText: text \"Slot is full\"", full);
        Assert.Contains("slotImages1: sprite noSlotSprite", full);
        Assert.Equal(-1, Saved("CoreSlot1"));
        string already = Do("click CoreEquipManager OnClickCoreCard 0", "click CoreEquipManager OnClickEquipButton", "show CoreEquipUIManager");
        Assert.Contains("notEnoughText: text \"Equipped already\"", already);
    }

    [Fact]
    public void ACoreInALaterSlotIsNotEquippedAgainIntoAnEarlierEmptyOne()
    {
        Seed(("CurrentAircraft", 4), ("CoreLv0", 1), ("CoreCount0", 1), ("CoreSlot1", 0));
        Station();
        // CurrentAircraft 4 gives a slot 1, where core 0 already sits. The support level is read
        // before the click, so an equip that reapplied the core would show up as a changed value.
        int support = PlayData.playerDamageStat.supportLv;
        string again = Do("click CoreEquipManager OnClickCoreCard 0", "click CoreEquipManager OnClickEquipButton", "show CoreEquipUIManager");
        Assert.Contains("notEnoughText: text \"Equipped already\"", again);
        Assert.Contains("slotImages0: sprite noSlotSprite", again);
        Assert.Equal(support, PlayData.playerDamageStat.supportLv);
    }
}
