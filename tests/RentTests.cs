/*
 * Fails stages over and over through StageRunTest to check when the rent button appears. It also
 * checks that a rewarded video lends a legend unit for a single run.
 */
using Xunit;

public class RentTests : StageRunTest
{
    // Fails the running stage `times` times, retrying between; returns the rent button's line after each fail.
    string[] Fails(int times)
    {
        var button = new string[times];
        for (int i = 0; i < times; i++)
        {
            // The first run is the one StartStage began, so only the later runs need a retry.
            if (i > 0) Do("click GameManager OnClickRetryButton");
            UntilFail();
            button[i] = Do("show RentUIManager/rentButton");
        }
        return button;
    }

    [Fact]
    public void RentButtonOnEvery15thFailThenAVideoLendsALegendUnitForOneRun()
    {
        Seed(("Stage", 99));
        StartStage();
        string[] button = Fails(15);
        // At stage 99, only the 15th fail shows the button. The first rent press loads a video and
        // lends nothing; the second shows it and places BlackHole or Sun at its fixed spot.
        for (int i = 0; i < 14; i++) Assert.Contains("rentButton: off", button[i]);
        Assert.Contains("rentButton: shown", button[14]);
        string first = Do("click RentManager OnClickUnitRentPanelButton", "click RentManager OnClickUnitRentButton", "show RentUIManager", "show RentUnitPool");
        Assert.Contains("[ads] rewarded video loaded", first);
        Assert.Contains("Not ad loaded", first);
        Assert.DoesNotContain("RentUnitPool/", first);
        string lent = Do("click RentManager OnClickUnitRentButton", "show RentUIManager", "show RentUnitPool");
        Assert.Contains("[ads] rewarded video shown", lent);
        Assert.Matches(@"RentUnitPool/(BlackHole|Sun): at \(-0.35, -3.6\)", lent);
        Assert.Contains("rentButton: off", lent);
        // The lent unit stays through a retry and is gone once that run fails.
        Do("click GameManager OnClickRetryButton", "wait 2");
        Assert.Matches(@"RentUnitPool/(BlackHole|Sun): at", Do("show RentUnitPool"));
        UntilFail();
        Assert.DoesNotContain("RentUnitPool/", Do("show RentUnitPool"));
    }

    [Fact]
    public void NoRentButtonFromStage100On()
    {
        // Stage 101 is past the point where renting stops, so none of the 15 fails shows the
        // button.
        Seed(("Stage", 101));
        StartStage();
        Assert.All(Fails(15), b => Assert.Contains("rentButton: off", b));
    }
}
