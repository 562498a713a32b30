/*
 * Covers unit equipping. A unit fills the first free slot, is placed on the field and is saved per
 * slot. Slots open at set stages, and a stage clear unlocks the next unit. A purchased unit starts
 * unlocked. Each test seeds a stage, and the stage sets how many slots are open.
 */
using System.Text.RegularExpressions;
using Xunit;

public class UnitTests : HostTest
{
    [Fact]
    public void EquipFillsTheFirstFreeSlotPlacesTheUnitAndIsSavedAcrossARestart()
    {
        // Stage 26 opens two slots, so the third equip below finds the slots full.
        Seed(("Stage", 26));
        Station();
        string s = Do("click UnitEquipManager OnClickEquipButton 0", "show UnitEquipUIManager", "show UnitPool");
        Assert.Contains("slotImages0: sprite unitSprites0", s);
        // The first slot sits at x -0.35; the second slot sits at 0.35.
        Assert.Contains("UnitPool/NormalUnitGun: at (-0.35, -3.6)", s);
        Assert.Equal(0, Saved("UnitSlot0"));
        Assert.Contains("notEnoughText: text \"Equipped already\"", Do("click UnitEquipManager OnClickEquipButton 0", "show UnitEquipUIManager"));
        Do("click UnitEquipManager OnClickEquipButton 2");
        Assert.Contains("notEnoughText: text \"Slot is full\"", Do("click UnitEquipManager OnClickEquipButton 3", "show UnitEquipUIManager"));

        // Clicking a filled slot unequips it, which frees slot 0 and saves -1 there.
        s = Do("click UnitEquipManager OnClickSlotButton 0", "show UnitEquipUIManager", "show UnitPool");
        Assert.Contains("slotImages0: sprite noSlotSprite", s);
        Assert.DoesNotContain("NormalUnitGun", s);
        Assert.Equal(-1, Saved("UnitSlot0"));
        // Unit 3 takes freed slot 0 while unit 2 keeps slot 1.
        Do("click UnitEquipManager OnClickEquipButton 3");
        Assert.Equal(3, Saved("UnitSlot0"));
        Assert.Equal(2, Saved("UnitSlot1"));

        Station();
        s = Do("show UnitEquipUIManager", "show UnitPool");
        Assert.Contains("slotImages0: sprite unitSprites3", s);
        Assert.Contains("UnitPool/PusherGun: at (-0.35, -3.6)", s);
        Assert.Contains("UnitPool/RailGun: at (0.35, -3.6)", s);
    }

    [Fact]
    public void SlotsOpenAtStages6_26_51And101()
    {
        // Pairs run one below and one at each threshold, so an off-by-one stage would fail.
        foreach (var (stage, slots) in new[] { (5, 0), (6, 1), (25, 1), (26, 2), (50, 2), (51, 3), (100, 3), (101, 4) })
        {
            Seed(("Stage", stage));
            Station();
            // Locked slots are counted by their text starting with "Stage ", so open plus locked
            // must total four.
            int locked = Regex.Matches(Do("show UnitEquipUIManager"), "slotTexts[0-3]: text \"Stage ").Count;
            Assert.Equal((stage, slots, 4 - slots), (stage, UnitEquipManager.instance.acessibleSlotCount, locked));
        }
    }

    [Fact]
    public void AStageClearOpensTheNextUnitAndSlotAndTheUnitCanBeEquipped()
    {
        // The seeded high DamageLv lets stage 5 clear within the 30 s wait.
        Seed(("Stage", 5), ("DamageLv", 1000));
        Station();
        Assert.Contains("unitLockImages1: shown", Do("show UnitUnLockManager"));
        string s = Do("click GameManager OnClickStartButton", "wait 30", "show UnitUnLockManager", "show UnitEquipUIManager");
        Assert.Contains("unitLockImages1: off", s);
        Assert.Contains("unitLockImages2: shown", s);
        Assert.Contains("newUnitSlotPanel: shown", s);
        Assert.Contains("newUnitSlotPanel: off", Do("click UnitEquipManager OnClickQuitNewUnitSlotPanel", "show UnitEquipUIManager"));
        Do("click GameManager OnClickGoToStationButton 1", "wait 2", "click UnitEquipManager OnClickEquipButton 1");
        Assert.Equal(1, Saved("UnitSlot0"));
    }

    [Fact]
    public void ALegendUnitBoughtBeforeIsUnlockedAtStart()
    {
        // The seeded purchase hides unitLockImages10 while unitLockImages11 stays shown.
        Seed(("PurchasedUnit11", 1));
        Station();
        string locks = Do("show UnitUnLockManager");
        Assert.Contains("unitLockImages10: off", locks);
        Assert.Contains("unitLockImages11: shown", locks);
    }
}
