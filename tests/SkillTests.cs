/*
 * Drives passive-skill and unit-skill upgrades and the SP reset through scripted clicks against a
 * seeded save, then checks the printed UI text and the values read back with Saved. Each test
 * seeds values before Station, so the station starts from them. Holding a button runs repeated
 * upgrades until the matching release click, and the level is saved only on that release.
 */
using Xunit;

public class SkillTests : HostTest
{
    [Fact]
    public void HoldingAPlayerUpgradeSpendsSpAndSavesOnReleaseAcrossARestart()
    {
        Seed(("CurrentSp", 50), ("FullSp", 50));
        Station();
        Do("click PassiveSkillManager OnClickPlayerUpgrade 0", "wait 0.5");
        // While the button is still held, DamageLv reads -1, so no level has been written yet.
        Assert.Equal(-1, Saved("DamageLv"));
        string s = Do("click PassiveSkillManager OffClickPlayerUpgradeButton 0", "show PassiveSkillUIManager", "show SpUIManager");
        // SP drops from 50 to 44, so six SP went on the level reached during the 0.5 s hold.
        Assert.Contains("playerStatLvText0: text \"7 <size=50>+0</size>\"", s);
        Assert.Contains("playerStatText0: text \"7.0\"", s);
        Assert.Contains("spText: text \"44\"", s);
        Assert.Equal(7, Saved("DamageLv"));
        Assert.Equal(44, Saved("CurrentSp"));

        // Loading the station again reads back what the release saved, so the same level and SP
        // must show.
        Station();
        s = Do("show PassiveSkillUIManager", "show SpUIManager");
        Assert.Contains("playerStatLvText0: text \"7 <size=50>+0</size>\"", s);
        Assert.Contains("spText: text \"44\"", s);
    }

    [Fact]
    public void UpgradesStopWhenSpRunsOutAndSayNotEnoughSp()
    {
        // Two SP allow two upgrades, which leaves PushLv at 3 and SP at 0; the rest of the hold
        // shows the not-enough message.
        Seed(("CurrentSp", 2), ("FullSp", 2));
        Station();
        string s = Do("click PassiveSkillManager OnClickPlayerUpgrade 1", "wait 0.5",
            "click PassiveSkillManager OffClickPlayerUpgradeButton 1", "show PassiveSkillUIManager", "show SpUIManager");
        Assert.Contains("playerStatLvText1: text \"3 <size=50>+0</size>\"", s);
        Assert.Contains("spText: text \"0\"", s);
        Assert.Contains("notEnoughText: text \"Not enough sp\"", s);
        Assert.Equal(3, Saved("PushLv"));
    }

    [Fact]
    public void ResetWithoutAVideoLoadsOneThenTheVideoRefundsSpResetsSkillsAndUnequipsUnits()
    {
        // FullSp is 60 while only 10 is current, so a reset should refund back up to 60.
        Seed(("CurrentSp", 10), ("FullSp", 60), ("DamageLv", 20), ("NormalLv", 5), ("Stage", 30), ("UnitSlot0", 0), ("UnitSlot1", 2));
        Station();
        Do("click SpManager OnClickOpenResetSpPopUpButton", "click SpManager OffClickOpenResetSpPopUpButton");
        // The first reset click only loads a rewarded video, so SP stays at 10 and the not-loaded
        // message shows.
        string first = Do("click SpManager OnClickResetSpButton", "show SpUIManager");
        Assert.Contains("[ads] rewarded video loaded", first);
        Assert.Contains("notEnoughText: text \"Not ad loaded..\\nplease wait!\"", first);
        Assert.Contains("spText: text \"10\"", first);

        // The second click plays the loaded video and resets. SP returns to FullSp 60, DamageLv to
        // 1, NormalLv to 0, and both unit slots to -1.
        string second = Do("click SpManager OnClickResetSpButton", "show SpUIManager", "show PassiveSkillUIManager",
            "show UnitSkillUIManager/unitLvTexts0", "show UnitPool");
        Assert.Contains("[ads] rewarded video shown", second);
        Assert.Contains("notEnoughText: text \"Sp reset completed\"", second);
        Assert.Contains("spText: text \"60\"", second);
        Assert.Contains("playerStatLvText0: text \"1 <size=50>+0</size>\"", second);
        Assert.Contains("unitLvTexts0: text \"Lv.1\"", second);
        // No unit may remain listed under the pool once the slots are cleared.
        Assert.DoesNotContain("UnitPool/", second);
        Assert.Equal(60, Saved("CurrentSp"));
        Assert.Equal(1, Saved("DamageLv"));
        Assert.Equal(0, Saved("NormalLv"));
        Assert.Equal(-1, Saved("UnitSlot0"));
        Assert.Equal(-1, Saved("UnitSlot1"));
    }

    [Fact]
    public void WithNoAdsTheResetHappensAtOnce()
    {
        // Pack1 is seeded so that the reset skips ads; the popup then shows resetSpButton off.
        Seed(("Pack1", 1), ("CurrentSp", 0), ("FullSp", 9), ("PushLv", 9));
        Station();
        string popup = Do("click SpManager OffClickOpenResetSpPopUpButton", "show SpUIManager");
        Assert.Contains("resetSpButton: off", popup);
        // No ads line may appear, and SP goes straight to FullSp 9 while PushLv falls from 9 to 1.
        string s = Do("click SpManager OnClickResetSpButton", "show SpUIManager");
        Assert.DoesNotContain("[ads]", s);
        Assert.Contains("spText: text \"9\"", s);
        Assert.Equal(1, Saved("PushLv"));
    }

    [Fact]
    public void HoldingAUnitUpgradeSpendsSpRaisesItsStatsAndSavesOnRelease()
    {
        Seed(("CurrentSp", 10), ("FullSp", 10));
        Station();
        string s = Do("click UnitSkillManager OnClickUnitUpgrade 0", "wait 0.3", "click UnitSkillManager OffClickUnitUpgradeButton 0",
            "show UnitSkillUIManager", "show SpUIManager");
        // SP falls from 10 to 6 in a 0.3 s hold, and NormalLv saves as 4 while the text shows
        // Lv.5.
        Assert.Contains("unitLvTexts0: text \"Lv.5\"", s);
        Assert.Contains("unitStatTexts1: text \"3.0\"", s);
        Assert.Contains("spText: text \"6\"", s);
        Assert.Equal(4, Saved("NormalLv"));
        Assert.Equal(6, Saved("CurrentSp"));
    }

    [Fact]
    public void AUnitStopsAtItsMaxLevelCountingCoreSupport()
    {
        Seed(("NormalLv", 19), ("CoreLv3", 1), ("CoreCount3", 1), ("CurrentSp", 5), ("FullSp", 5));
        Station();
        string s = Do("click UnitSkillManager OnClickUnitUpgrade 0", "click UnitSkillManager OffClickUnitUpgradeButton 0",
            "show UnitSkillUIManager/unitLvTexts0", "show SpUIManager");
        // The shown Lv.21 stays above the saved 19, and SP stays at 5, so the click buys nothing.
        Assert.Contains("unitLvTexts0: text \"Lv.21\"", s);
        Assert.Contains("spText: text \"5\"", s);
        Assert.Equal(19, Saved("NormalLv"));
    }
}
