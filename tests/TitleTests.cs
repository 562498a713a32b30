/*
 * Exercises the title scene and the escape dialog: the fading start button, link buttons that
 * print URLs and click sounds, and the Escape key. The dialog stops time and resumes it on No. In
 * the game scene, it opens only at the station.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TitleTests : HostTest
{
    [Fact]
    public void StartButtonFadesOutTypesLoadingAndBuildsTheGameScene()
    {
        Start();
        string fading = Do("click MainManager OnClickStartButton", "wait 1", "show MainManager");
        Assert.Contains("state FadeOut", fading);
        Assert.Contains("LOADI", fading);
        // One more second after the fade, the second scene has been built.
        Assert.Contains("scene 2", Do("wait 1", "show"));
    }

    [Fact]
    public void TitleAndOptionLinksOpenTheirUrlsWithAClickSound()
    {
        Start();
        string title = Do("click MainManager OnClickYoutubeButton", "click MainManager OnClickPercentButton",
            "click MainManager OnClickFacebookButton", "click MainManager OnClickPolicy");
        string option = Do("click OptionManager OnClickYoutubeButton", "click OptionManager OnClickPercentButton",
            "click OptionManager OnClickFacebookButton");
        // Four links print URLs but only three click sounds, so one title link plays no sound.
        Assert.Equal(4, Regex.Matches(title, @"\[url\] https?://\S+").Count);
        Assert.Equal(3, Regex.Matches(title, @"\[sound\] clickNormalClip").Count);
        // Each option link's URL line is followed directly by its click sound.
        Assert.Equal(3, Regex.Matches(option, @"\[url\] https?://\S+\n\[sound\] clickNormalClip").Count);
    }

    [Fact]
    public void EscapeOnTheTitleOpensTheDialogAndStopsTimeNoResumesQuitEnds()
    {
        Start();
        Assert.Contains("state Open", Do("key Escape", "show AndroidEscapeManager"));
        // Time stays stopped while the dialog is open.
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("state Close", Do("click AndroidEscapeManager OnClickNoQuitButton", "show AndroidEscapeManager"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("state Open", Do("key Escape", "show AndroidEscapeManager"));
        Do("click AndroidEscapeManager OnClickQuitButton");
        Assert.True(GameHost.Ended);
    }

    [Fact]
    public void EscapeInTheGameSceneOpensTheDialogOnlyInTheStation()
    {
        Station();
        Assert.Contains("state Open", Do("key Escape", "show AndroidEscapeManager"));
        // Starting a stage leaves the station, so the Escape that follows must not open the
        // dialog.
        Do("click AndroidEscapeManager OnClickNoQuitButton", "click GameManager OnClickStartButton", "wait 1");
        Assert.Contains("state Close", Do("key Escape", "show AndroidEscapeManager"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameHost.Ended);
    }
}
