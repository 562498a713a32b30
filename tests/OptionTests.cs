/*
 * Checks the station's bottom-panel sliding, the rating popup, the pause and mute options, and
 * leaving a stage through the pause menu. The tests read positions, sprites and animator states
 * from the host's show output. Mute settings and coin earned in a run are checked against saved
 * keys and after a restart.
 */
using UnityEngine;
using Xunit;

public class OptionTests : HostTest
{
    [Fact]
    public void BottomButtonSlidesThePanelInAndLocksTheButtonsWhileSliding()
    {
        Station();
        string sliding = Do("click LobyUI ShowPanelInLoby 2", "show LobyUI");
        // Right after the click, panel 0 has already moved left to -216 while panel 2 still sits
        // to the right at 864. Every bottom button is off while the slide runs, and button 2's on
        // sprite marks the target.
        Assert.Contains("Panel0: at (-216, 0)", sliding);
        Assert.Contains("Panel2: at (864, 0)", sliding);
        Assert.Contains("BottomButton2: sprite onButtonSprites2 button off", sliding);
        Assert.Contains("BottomButton0: sprite offButtonSprites0 button off", sliding);
        string shown = Do("wait 0.2", "show LobyUI");
        // After 0.2 s the slide has ended: the old panel's canvas is off, the target sits at 0,
        // and the buttons take presses again.
        Assert.Contains("Canvas0: canvas off", shown);
        Assert.Contains("Panel2: at (0, 0)", shown);
        Assert.Contains("BottomButton0: sprite offButtonSprites0 button on", shown);
        Assert.Contains("state Open", Do("click LobyUI OpenRatingPanel", "show LobyUI/ratingPopUpPanelAnimator"));
        Assert.Contains("state Close", Do("click LobyUI CloseRatingPanel", "show LobyUI/ratingPopUpPanelAnimator"));
    }

    [Fact]
    public void APanelToTheLeftSlidesInFromTheLeft()
    {
        Station();
        Do("click LobyUI ShowPanelInLoby 3", "wait 0.2");
        string sliding = Do("click LobyUI ShowPanelInLoby 1", "show LobyUI");
        // Going left mirrors the right-hand case: the target starts at -864 and the old panel has
        // moved right to 216.
        Assert.Contains("Panel1: at (-864, 0)", sliding);
        Assert.Contains("Panel3: at (216, 0)", sliding);
    }

    [Fact]
    public void TappingTheShownPanelDoesNotSlide()
    {
        Station();
        string s = Do("click LobyUI ShowPanelInLoby 0", "show LobyUI");
        // No slide started: panel 0 stays at 0 and the other buttons stay on.
        Assert.Contains("Panel0: at (0, 0)", s);
        Assert.Contains("BottomButton1: button on", s);
    }

    [Fact]
    public void PauseStopsTimeMuteSwitchesPlayersOffAndIsSavedAcrossARestart()
    {
        Station();
        Do("click GameManager OnClickStartButton");
        Assert.Contains("state Open", Do("click OptionManager OnClickOpenPausePopUpButton", "show OptionManager"));
        // Opening the pause popup sets the time scale to 0, and closing it restores 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("creaditPanel: shown", Do("click OptionManager OnClickOpenCreaditButton", "show OptionManager"));
        Assert.Contains("creaditPanel: off", Do("click OptionManager OnClickCloseCreaditButton", "show OptionManager"));
        string muted = Do("click OptionManager OnClickBgmMuteButton", "click OptionManager OnClickEsmMuteButton",
            "show OptionManager", "show SoundManager");
        // Each mute button flips its own setting. The Bgm button shows sprite 1, and both players
        // turn off.
        Assert.Contains("bgmButtonImage: sprite bgmOnOffSprite1", muted);
        Assert.Contains("BgmPlayer: off", muted);
        Assert.Contains("EsmPlayer: off", muted);
        Assert.Contains("state Close", Do("click OptionManager OnClickClosePopUpButton", "show OptionManager"));
        Assert.Equal(1f, Time.timeScale);
        // Effects are muted, so opening the credits plays no click sound.
        Assert.DoesNotContain("[sound]", Do("click OptionManager OnClickOpenCreaditButton"));

        Station();
        string restarted = Do("show OptionManager", "show SoundManager");
        Assert.Contains("bgmButtonImage: sprite bgmOnOffSprite1", restarted);
        Assert.Contains("esmButtonImage: sprite esmOnOffSprite1", restarted);
        Assert.Contains("BgmPlayer: off", restarted);
        // After the restart both mutes are read back from the save. Pressing Bgm mute again turns
        // music on and saves 1, while Esm keeps 0 for muted.
        Assert.DoesNotContain("[sound]", Do("click OptionManager OnClickOpenOptionPopUpButton"));
        Do("click OptionManager OnClickBgmMuteButton");
        Assert.Equal(1, Saved("Bgm"));
        Assert.Equal(0, Saved("Esm"));
    }

    [Fact]
    public void LeavingThePausedStageResumesTimeReturnsToTheStationAndPaysPickedUpCoinsOnce()
    {
        Station();
        // Seeding Random fixes the 20 s run so that coins are picked up. Pausing leaves the game
        // state at None. Going to the lobby must then keep the same total both in memory and in
        // the save, not add it a second time.
        Random.InitState(1);
        Do("click GameManager OnClickStartButton", "wait 20");
        int earned = MoneyManager.instance.fullCoin;
        Assert.True(earned > 0);
        Do("click OptionManager OnClickOpenPausePopUpButton");
        Assert.Equal(GameManager.State.None, GameManager.instance.state);
        Assert.Contains("state GoToLoby", Do("click OptionManager OnClickGoToLobyButton", "wait 1", "show ViewChanger"));
        Assert.Equal((1f, GameManager.State.Loby), (Time.timeScale, GameManager.instance.state));
        Assert.Equal(earned, MoneyManager.instance.fullCoin);
        Assert.Equal(earned, Saved("Coin"));
    }
}
