/*
 * Handles the title screen. Awake sets a 60 fps target, the start press triggers a fade-out
 * animation, LoadScene loads scene index 2 asynchronously, and the link buttons open external
 * pages with a click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainManager : MonoBehaviour
{
    [SerializeField]
    private MainUIManager mainUIManager;

    private void Awake()
    {
        Init();
    }

    public void OnClickStartButton()
    {
        mainUIManager.FadeOutMainPanel();
    }

    private void Init()
    {
        Application.targetFrameRate = 60;
    }
    public void LoadScene()
    {
        // The scene is loaded by build index, so the build settings must keep the scene at
        // position 2.
        SceneManager.LoadSceneAsync(2);
    }

    public void OnClickYoutubeButton()
    {
        Application.OpenURL("https://www.youtube.com/channel/example-channel");
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickPercentButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickFacebookButton()
    {
        Application.OpenURL("https://www.facebook.com/example-studio/");
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickPolicy()
    {
        Application.OpenURL("http://www.studio.example/privacyPolicy");
    }
    public void DoLoading()
    {
        mainUIManager.DoLoadingText();
    }
}
