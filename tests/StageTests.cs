using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Reading what `show` printed, and running a stage until something is shown.
public abstract class StageRunTest : HostTest
{
    protected static string Text(string output, string path)
    {
        MatchCollection m = Regex.Matches(output, Regex.Escape(path) + ": text \"(.*?)\"");
        return m.Count == 0 ? null : m[m.Count - 1].Groups[1].Value;
    }

    protected static int Number(string output, string path) => int.Parse(Text(output, path));

    // Waits in steps of 0.5 s until `show what` contains `needle`; returns all that was printed.
    protected string Until(string what, string needle, float seconds = 40)
    {
        string all = "";
        for (float t = 0; t < seconds; t += 0.5f)
        {
            all += Do("wait 0.5");
            string shown = Do("show " + what);
            all += shown;
            if (shown.Contains(needle)) return all;
        }
        throw new Xunit.Sdk.XunitException("not shown within " + seconds + " s: " + what + " " + needle);
    }

    protected string UntilFail() => Until("GameUIManager/failPanelAnimator", "state Open");

    protected string UntilClear() => Until("GameUIManager/successPanelAnimator", "state Open");

    // Runs frame by frame until `done`; returns the coin balance of the frame before, i.e. with every
    // coin picked up but nothing of the result yet.
    protected int CoinBefore(Func<bool> done)
    {
        int before = 0;
        for (int i = 0; i < 2000 && !done(); i++)
        {
            before = MoneyManager.instance.fullCoin;
            Do("wait 0.02");
        }
        Assert.True(done());
        return before;
    }

    // Frame by frame for `seconds`: the fastest speed seen on the active bodies among each path's
    // children, such as pooled bullets that are fired again and again.
    protected float[] TopSpeeds(float seconds, params string[] paths)
    {
        var top = new float[paths.Length];
        for (float t = 0; t < seconds; t += 0.02f)
        {
            Do("wait 0.02");
            for (int p = 0; p < paths.Length; p++)
            {
                UnityEngine.Transform pool = GameHost.Find(paths[p]).transform;
                for (int i = 0; i < pool.childCount; i++)
                {
                    UnityEngine.Rigidbody2D rb = pool.GetChild(i).GetComponent<UnityEngine.Rigidbody2D>();
                    if (rb != null && rb.gameObject.activeInHierarchy) top[p] = Math.Max(top[p], Math.Abs(rb.velocity.y));
                }
            }
        }
        return top;
    }

    protected string StartStage(int seed = 1)
    {
        Station();
        UnityEngine.Random.InitState(seed);
        return Do("click GameManager OnClickStartButton");
    }
}

public class StageTests : StageRunTest
{
    [Fact]
    public void PlayingAStageShootsObstaclesWithStageScaledHpAndFillsTheWaveGauge()
    {
        Seed(("Stage", 3));
        string start = StartStage() + Do("show ObstaclePools");
        // hp = size hp (2, 3, 4, 6) x stage 3, shown before any hit; no boss below a tenth stage.
        Assert.Contains(Text(start, "HpText"), new[] { "6", "9", "12", "18" });
        Assert.DoesNotContain("BossHolder/Boss", Do("show BossHolder"));
        string run = Do("wait 6", "show ObstaclePools", "show StageUIManager");
        Assert.Contains("[sound] hammerShootClip", run);
        Assert.Contains("[sound] brokenObstacleClip", run);
        Assert.Contains("HpText: text", run);
        Assert.Contains("waveImage: fill 0.2", run);
        // A reused bullet leaves at its own speed, not adding it to what it kept from its last flight.
        Assert.Equal(10f, TopSpeeds(1, "PlayerBulletPools/PlayerBulletPool0")[0], 3);
        Until("GameUIManager", "Animator: state Open");
        // Coins picked up during the run pay into the balance at once.
        Assert.True(MoneyManager.instance.fullCoin > 0);
    }

    [Fact]
    public void EquippedUnitsFireOnlyDuringAStage()
    {
        Seed(("UnitSlot0", 0), ("UnitSlot1", 2), ("UnitSlot2", 1));
        Station();
        string station = Do("wait 5");
        Assert.DoesNotContain("turretShootClip", station);
        Assert.DoesNotContain("railGunShootClip", station);
        string stage = Do("click GameManager OnClickStartButton", "wait 10");
        Assert.Contains("[sound] turretShootClip", stage);
        Assert.Contains("[sound] railGunShootClip", stage);
        float[] top = TopSpeeds(5, "UnitPool/NormalUnitGun/BulletPool", "UnitPool/RailGun/BulletPool", "GatlingShooter/BulletPool");
        Assert.Equal(new[] { 10f, 15f, 10f }, top.Select(v => (float)Math.Round(v, 3)));
    }

    [Fact]
    public void ClearingAStageStagesRewardsSavesTheNextStageAndCreditsOnLeaving()
    {
        StartStage();
        int coin = CoinBefore(() => Saved("Stage") == 2);
        string panel = Do("show GameUIManager");
        Assert.Equal("1", Text(panel, "successPanel_spText"));
        int cash = Number(panel, "successPanel_cashText");
        Assert.InRange(cash, 1, 10);
        Assert.Equal("165", Text(panel, "successPanel_coinText"));
        Assert.Equal("495", Text(panel, "successPanel_plusCoinText"));
        Assert.Equal(2, Saved("CurrentSp"));
        Assert.Equal((coin, 0), (Saved("Coin"), Saved("Cash")));
        Do("click GameManager OnClickGoToStationButton 1", "wait 2");
        Assert.Equal(coin + 165, Saved("Coin"));
        Assert.Equal(cash, Saved("Cash"));
    }

    [Fact]
    public void NextStageButtonCreditsTheRewardAndRunsTheNextStage()
    {
        StartStage();
        UntilClear();
        int coin = Saved("Coin"), cash = Number(Do("show GameUIManager"), "successPanel_cashText");
        string next = Do("click GameManager OnClickNextStageButton", "show StageUIManager", "show ObstaclePools");
        Assert.Equal(coin + 165, Saved("Coin"));
        Assert.Equal(cash, Saved("Cash"));
        Assert.Equal("2", Text(next, "stageText"));
        Assert.Contains(Text(next, "HpText"), new[] { "4", "6", "8", "12" });
        // The last obstacle, that fell to the ship's line in stage 1, sets off at its own speed again.
        UnityEngine.GameObject last = GameHost.Find("LastObstacleHolder/LastObstacle");
        for (int i = 0; i < 2000 && !last.activeSelf; i++) Do("wait 0.02");
        Do("wait 0.02");
        Assert.Equal(-1f, last.GetComponent<UnityEngine.Rigidbody2D>().velocity.y, 3);
    }

    [Fact]
    public void ClearingStage808ShowsTheEndingOnlyOnce()
    {
        Seed(("Stage", 808), ("DamageLv", 100000));
        StartStage();
        UntilClear();
        Assert.Contains("endingCanvas: shown", Do("show GameManager"));
        Assert.Equal(809, Saved("Stage"));
        Assert.Equal(1, Saved("Ending"));
        Station();
        Assert.DoesNotContain("endingCanvas: shown", Do("show GameManager"));
    }

    [Fact]
    public void FailPaysByPlayRatioOnRetryAndRetryClearsTheFieldAndRunsTheWavesOnce()
    {
        Seed(("Stage", 99));
        StartStage();
        int saved = CoinBefore(() => Do("show GameUIManager/failPanelAnimator").Contains("state Open"));
        string fail = Do("show GameUIManager", "wait 0.5");
        int coin = Number(fail, "failPanel_coinText");
        // (150 + 99 x 15) x playRatio, the ratio being waves spawned / 5.
        Assert.Contains(coin, Enumerable.Range(0, 5).Select(k => (int)(1635 * (k / 5f))));
        Assert.Equal(3 * coin, Number(fail, "failPanel_plusCoinText"));
        Assert.Contains("[ads] interstitial loaded", fail);
        Assert.Equal(saved, Math.Max(Saved("Coin"), 0));
        string retry = Do("click GameManager OnClickRetryButton", "click GameManager OnClickRetryButton", "show ObstaclePools");
        Assert.Equal(saved + coin, Saved("Coin"));
        // Only the new first wave is on the field, up at the spawn point.
        foreach (Match m in Regex.Matches(retry, @"at \(-?[\d.]+, (-?[\d.]+)\)"))
            Assert.True(float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 5f, retry);
        Assert.Contains("state Close", Do("show GameUIManager/failPanelAnimator"));
        // Tapped twice, the next wave still comes once: one obstacle up at the spawn point.
        Assert.Single(Regex.Matches(Do("wait 4.1", "show ObstaclePools"), @"at \(-?[\d.]+, 5\.\d+\)"));
    }

    [Fact]
    public void XAdOnTheFailPanelMultipliesTheStagedCoinOnceCreditedOnLeaving()
    {
        Seed(("Stage", 99));
        StartStage();
        int coin = Number(UntilFail() + Do("wait 1", "show GameUIManager"), "failPanel_coinText");
        int saved = Math.Max(Saved("Coin"), 0);
        Assert.Contains("[ads] rewarded video loaded", Do("click GameManager OnClickAdButton 0"));
        Assert.Contains("[ads] rewarded video shown", Do("click GameManager OnClickAdButton 0"));
        Assert.Contains("failAdButton: button off", Do("show AdUIManager"));
        Assert.DoesNotContain("[ads] rewarded", Do("click GameManager OnClickAdButton 0", "click GameManager OnClickAdButton 0"));
        Assert.Equal(saved, Saved("Coin"));
        Assert.Contains("optionButton: button on", Do("click GameManager OnClickGoToStationButton 0", "wait 2", "show OptionManager"));
        Assert.Equal(saved + 3 * coin, Saved("Coin"));
    }

    [Fact]
    public void XAdWithNoAdsMultipliesAtOnceWithoutAVideo()
    {
        Seed(("Stage", 99), ("Pack1", 1));
        StartStage();
        int coin = Number(UntilFail() + Do("show GameUIManager"), "failPanel_coinText");
        int saved = Math.Max(Saved("Coin"), 0);
        Assert.DoesNotContain("[ads] rewarded", Do("click GameManager OnClickAdButton 0"));
        Do("click GameManager OnClickRetryButton");
        Assert.Equal(saved + 3 * coin, Saved("Coin"));
    }
}
