/*
 * Runs stages through StageRunTest and reads the host's show output to check boss stages, meteor
 * and sub-pattern falls, and the station background. Watch turns timed steps into one string, and
 * Ys pulls y positions out of it. Each test then compares those values frame to frame, or against
 * fixed top speeds and saved keys.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class BossTests : StageRunTest
{
    // Steps of 0.5 s for `seconds`, showing `what` after each.
    string Watch(float seconds, params string[] what)
    {
        string all = "";
        // Each half-second step appends the wait's own output before the shows, so sound lines
        // such as bossDeadClip stay in order with the state lines; a 30 s watch makes 60 steps.
        for (float t = 0; t < seconds; t += 0.5f) all += Do("wait 0.5") + string.Concat(what.Select(w => Do("show " + w)));
        return all;
    }

    /// <summary>
    /// Takes the y of every line for the path, with or without a sprite name: for example,
    /// "Planet0: at (1.5, -2.25)" gives -2.25. The invariant culture keeps the dot decimals parsing
    /// under any system culture.
    /// </summary>
    static float[] Ys(string output, string path) => Regex.Matches(output, Regex.Escape(path) + @": (?:sprite \S+ )?at \(-?[\d.]+, (-?[\d.]+)\)")
        .Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();

    [Fact]
    public void EveryTenthStageIsABossWithScaledHpItsGaugeSubPatternsAndBossRewards()
    {
        Seed(("Stage", 20), ("DamageLv", 3), ("CurrentSp", 0), ("FullSp", 3));
        string start = StartStage() + Do("show BossHolder", "show ObstaclePools");
        // 2 x stage 20 x (1 + 0.05 x (20 / 10 - 1)) = 42
        Assert.Equal("42", Text(start, "Boss/HpText"));
        Assert.DoesNotContain("ObstaclePools/", start);
        string run = Watch(30, "BossHolder/Boss/HpText", "StageUIManager/waveImage", "Meteors/BossSubPatternSpawner", "GameUIManager/successPanelAnimator");
        // The first HP that differs from the full 42 marks the first hit, and the wave fill must
        // equal the share lost: for example, 42 to 30 gives 12/42, shown as 0.29.
        string hpNow = Regex.Matches(run, "HpText: text \"(\\d+)\"").Select(m => m.Groups[1].Value).First(h => h != "42");
        Assert.Contains("waveImage: fill " + ((42 - int.Parse(hpNow)) / 42f).ToString("0.##", CultureInfo.InvariantCulture), run);
        // Match.Index is 0 when nothing matches, so a sub-pattern that never falls also fails the
        // fell > warned check.
        int warned = run.IndexOf("SubPatternWarning"), fell = Regex.Match(run, @"BossSubPatternSpawner/SubPattern\d: at").Index;
        Assert.True(warned >= 0 && fell > warned, run);
        Assert.True(run.IndexOf("[sound] bossDeadClip") < run.IndexOf("successPanelAnimator: state Open"));
        string panel = Do("show GameUIManager");
        // The boss pays 5 SP, 10 crystals and 450 coins. SP is added to both current and full (0
        // to 5, 3 to 8), and the stage advances to 21.
        Assert.Equal(("5", "10", "450"), (Text(panel, "successPanel_spText"), Text(panel, "successPanel_cashText"), Text(panel, "successPanel_coinText")));
        Assert.Equal((21, 5, 8), (Saved("Stage"), Saved("CurrentSp"), Saved("FullSp")));
    }

    [Fact]
    public void MeteorWarningFollowsTheShipThenTheMeteorFallsThereAndLeaves()
    {
        StartStage(7);
        // Frames are 0.1 s apart over 16 s, so the warning, each step of the fall and the leaving
        // land in separate frames.
        string[] frames = Enumerable.Range(0, 160).Select(_ => Do("wait 0.1", "show Meteors/MeteorSpawner")).ToArray();
        int warned = System.Array.FindIndex(frames, f => f.Contains("[sound] cometWarningClip"));
        Assert.True(warned >= 0);
        Assert.Contains("MeteorWarning: at (0, 4)", frames[warned]);
        int[] seen = Enumerable.Range(warned, frames.Length - warned).Where(i => frames[i].Contains("MeteorSpawner/Meteor: at")).ToArray();
        Assert.True(seen.Length >= 2 && seen[0] > warned);
        Assert.DoesNotContain("MeteorWarning: at", frames[seen[0]]);
        Assert.Contains("MeteorSpawner/Meteor: at (0, ", frames[seen[0]]);
        // Each later sighting's y must be below the one before, and the frame after the last
        // sighting must show no meteor, so it left rather than stopped.
        float[] ys = seen.Select(i => Ys(frames[i], "MeteorSpawner/Meteor")[0]).ToArray();
        Assert.True(ys.Zip(ys.Skip(1), (a, b) => b < a).All(x => x));
        Assert.True(seen[^1] + 1 < frames.Length && !frames[seen[^1] + 1].Contains("Meteor: at"));
        // The next meteor, the same one reused, falls no faster than the first.
        Assert.Equal(8f, TopSpeeds(12, "Meteors/MeteorSpawner")[0], 3);
    }

    [Fact]
    public void AReusedSubPatternFallsNoFasterThanAtFirst()
    {
        Seed(("Stage", 100));
        StartStage();
        Assert.Equal(6f, TopSpeeds(15, "Meteors/BossSubPatternSpawner")[0], 3);
    }

    [Fact]
    public void BackgroundShowsOnePlanetAtATimeMovingDown()
    {
        Station();
        // Seeding Random after the station loads makes the planet order repeatable. Planets 0 and
        // 1 must each appear at least once, and wherever one shows in two frames in a row, its y
        // must drop.
        UnityEngine.Random.InitState(2);
        string[] frames = Enumerable.Range(0, 80).Select(_ => Do("wait 0.5", "show BgMaker")).ToArray();
        Assert.All(frames, f => Assert.True(Regex.Matches(f, @"Planet\d: at").Count <= 1, f));
        for (int p = 0; p < 2; p++)
        {
            float[] ys = frames.Select(f => Ys(f, "Planet" + p)).Select(y => y.Length == 0 ? float.NaN : y[0]).ToArray();
            Assert.Contains(ys, y => !float.IsNaN(y));
            for (int i = 1; i < ys.Length; i++)
                if (!float.IsNaN(ys[i]) && !float.IsNaN(ys[i - 1])) Assert.True(ys[i] < ys[i - 1]);
        }
    }
}
