/*
 * Runs the options and pause popup and keeps one persistent instance across scene loads. It opens
 * and closes the popup through OptionUI, freezes or resumes game time through Time.timeScale, and
 * toggles music and effect-sound mute in SoundManager, showing the result on the button sprites.
 * It also opens external pages and shows or hides a credit panel. Init reads SoundManager's
 * current flags, so SoundManager.instance must already exist when this Awake runs. Most click
 * handlers also play a sound through EsmPlayer.
 */
using UnityEngine;

//option controller
public class OptionManager : MonoBehaviour
{
    /// <summary>
    /// Shared instance; the first object to run Awake claims it.
    /// </summary>
    public static OptionManager instance = null;
    [SerializeField] private OptionUI optionUI;
    [SerializeField]
    private GameObject creaditPanel;
    private void Awake()
    {
        // Unity defers Destroy to the end of the frame, so the rest of Awake still runs on a
        // duplicate.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
        Init();
    }

    private void Init()
    {
        // Matches the sprites to the mute state SoundManager already holds when the scene starts.
        optionUI.SetBgmOnOffSprite(SoundManager.instance.GetIsBgmOn());
        optionUI.SetEsmOnOffSprite(SoundManager.instance.GetIsEsmOn());
    }

    public void OnClickOpenOptionPopUpButton()
    {
        optionUI.ShowOptionPopUp();
        EsmPlayer.instance.DoPopUpSound();
    }


    public void OnClickOpenPausePopUpButton()
    {
        // Unlike the plain option popup, the pause version also freezes time.
        optionUI.ShowOptionPopUp();
        StopWorld();
        EsmPlayer.instance.DoPopUpSound();
    }

    public void StopWorld()
    {
        // At a time scale of 0, Update still runs, but Time.deltaTime is 0 and physics stops
        // advancing.
        Time.timeScale = 0f;
    }

    public void RunWorld()
    {
        Time.timeScale = 1f;
    }

    public void OnClickClosePopUpButton()
    {
        // Closing always restores normal speed, whichever button opened the popup.
        RunWorld();
        optionUI.CloseOptionPopUp();
        EsmPlayer.instance.DoClosePopUpSound();
    }

    /// <summary>
    /// The SoundManager toggle returns whether the sound is now on, which picks the sprite.
    /// </summary>
    public void OnClickBgmMuteButton()
    {
        optionUI.SetBgmOnOffSprite(SoundManager.instance.OnClickBgmMuteButton());
    }

    public void OnClickEsmMuteButton()
    {
        // Same pattern as the music toggle: the value SoundManager returns picks the sprite.
        optionUI.SetEsmOnOffSprite(SoundManager.instance.OnClickEsmMuteButton());
    }

    public void OnClickYoutubeButton()
    {
        Application.OpenURL("https://video.example/channel/studio-channel");
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickPercentButton()
    {
        Application.OpenURL("https://store.example/apps/dev?id=studio-developer");
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickFacebookButton()
    {
        Application.OpenURL("https://social.example/studio-page/");
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickGoToLobyButton()
    {
        // Restores time first, because this button can be pressed while the pause popup has frozen
        // it.
        Time.timeScale = 1f;
        GameManager.instance.OnClickGoToStationButton((int)BuildingState.GaraState);
        optionUI.CloseOptionPopUp();
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickOpenCreaditButton()
    {
        // The credit panel is toggled directly, with no animator trigger.
        creaditPanel.SetActive(true);
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickCloseCreaditButton()
    {
        creaditPanel.SetActive(false);
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void InActivateOptionButton()
    {
         // Makes the button refuse clicks without hiding it.
         optionUI.InActivateOptionButton();
    }

    public void ActivateOptionButton()
    {
        optionUI.ActivateOptionButton();
    }
}
