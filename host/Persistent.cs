using UnityEngine;

// The sound and option objects both scenes hold; they keep themselves across loads, so a scene builds
// them only when no earlier scene left them. The sound-effect player is EsmPlayer's own object, put
// under SoundManager (which switches it off to mute) once EsmPlayer has woken.
public static class Persistent
{
    public static GameObject[] Build()
    {
        if (SoundManager.instance != null) return new GameObject[0];

        GameObject esm = Kit.Root("EsmPlayer");
        esm.AddComponent<EsmPlayer>();

        GameObject sound = Kit.Root("SoundManager");
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        GameObject bgm = Kit.Piece("BgmPlayer", sound);
        GameHost.Piece(esm);
        bgm.AddComponent<AudioSource>();
        Kit.Set(soundManager, "bgmPlayer", bgm);
        Kit.Set(soundManager, "esmPlayer", esm);

        GameObject option = Kit.Root("OptionManager");
        OptionManager optionManager = option.AddComponent<OptionManager>();
        OptionUI optionUI = Kit.Make<OptionUI>("OptionUI", option);
        Kit.Set(optionManager, "optionUI", optionUI);
        GameObject creaditPanel = Kit.Piece("creaditPanel", option, false);
        Kit.Set(optionManager, "creaditPanel", creaditPanel);

        Kit.Fill(esm, sound, option);
        Buttons.On(Kit.Field(optionUI, "optionButton"), optionManager, "OnClickOpenOptionPopUpButton");
        Buttons.On(Kit.Field(optionUI, "bgmButtonImage"), optionManager, "OnClickBgmMuteButton");
        Buttons.On(Kit.Field(optionUI, "esmButtonImage"), optionManager, "OnClickEsmMuteButton");
        Buttons.Under(Kit.Field(optionUI, "optionPopUpAnimator"), optionManager, "OnClickClosePopUpButton", "OnClickYoutubeButton",
            "OnClickPercentButton", "OnClickFacebookButton", "OnClickOpenCreaditButton");
        Buttons.Under(creaditPanel, optionManager, "OnClickCloseCreaditButton");
        return new[] { esm, sound, option };
    }

    public static void Activate(GameObject[] kept)
    {
        if (kept.Length == 0) return;
        kept[0].SetActive(true);
        kept[0].transform.SetParent(kept[1].transform);
        Kit.Activate(kept[1], kept[2]);
    }
}
