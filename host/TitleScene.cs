using UnityEngine;
using UnityEngine.UI;

// Scene 1: the title. The main panel's fade-out clip is stood in for by animation events that reach
// MainManager and MainUIManager on the panel's own object, as the clip's events did.
public static class TitleScene
{
    public static void Build()
    {
        GameObject[] kept = Persistent.Build();

        GameObject main = Kit.Root("MainManager");
        MainManager mainManager = main.AddComponent<MainManager>();
        MainUIManager mainUI = main.AddComponent<MainUIManager>();
        Animator panel = main.AddComponent<Animator>();
        panel.AddEvent("FadeOut", 0.2f, "NoShowAll");
        panel.AddEvent("FadeOut", 0.5f, "DoLoading");
        panel.AddEvent("FadeOut", 1.5f, "LoadScene");
        Kit.Set(mainManager, "mainUIManager", mainUI);
        Kit.Set(mainUI, "mainPanelAnimator", panel);
        Kit.Set(mainUI, "loadingText", Kit.Obj("loadingText", main).AddComponent<Text>());

        GameObject escape = Kit.Root("AndroidEscapeManager");
        escape.AddComponent<AndroidEscapeManager>();

        Kit.Fill(main, escape);
        Buttons.Under(main, mainManager, "OnClickStartButton", "OnClickPolicy");
        Buttons.On(Kit.Field(mainUI, "youtubeButton"), mainManager, "OnClickYoutubeButton");
        Buttons.On(Kit.Field(mainUI, "percentButton"), mainManager, "OnClickPercentButton");
        Buttons.On(Kit.Field(mainUI, "facebookButton"), mainManager, "OnClickFacebookButton");
        WireEscape(escape.GetComponent<AndroidEscapeManager>());
        Persistent.Activate(kept);
        Kit.Activate(main, escape);
    }

    // The quit dialog's buttons, in both scenes.
    public static void WireEscape(AndroidEscapeManager escape) =>
        Buttons.Under(Kit.Field(escape, "escapePopUpAnimator"), escape, "OnClickQuitButton", "OnClickNoQuitButton");
}
