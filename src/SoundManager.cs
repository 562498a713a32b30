using UnityEngine;

/// <summary>
/// Persistent singleton that keeps the music and sound-effect player objects on or off. The state
/// is stored on the device.
/// </summary>
public class SoundManager : MonoBehaviour
{
    [SerializeField] private GameObject bgmPlayer = null;
    [SerializeField] private GameObject esmPlayer = null;

    /// <summary>
    /// True keeps the player object active, so the sound is audible. Defaults to true when no value
    /// is saved. Being static, the flags outlive any instance.
    /// </summary>
    private static bool isBgmMute = true;
    private static bool isEsmMute = true;

    public static SoundManager instance = null;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(gameObject);

        Init();
    }

    private void Init()
    {
        if (DataLoader.CheckKey(DataLoader.SoundKey.Bgm.ToString()))
        {
            isBgmMute = DataLoader.LoadToBool(DataLoader.SoundKey.Bgm.ToString());
        }
        if (DataLoader.CheckKey(DataLoader.SoundKey.Esm.ToString()))
        {
            isEsmMute = DataLoader.LoadToBool(DataLoader.SoundKey.Esm.ToString());
        }

        // The stored flag is passed straight to SetActive.
        esmPlayer.SetActive(isEsmMute);
        bgmPlayer.SetActive(isBgmMute);
    }

    /// <summary>
    /// Toggles, saves at once and returns the new state so the caller can update its button.
    /// </summary>
    public bool OnClickBgmMuteButton()
    {
        isBgmMute = !isBgmMute;
        bgmPlayer.SetActive(isBgmMute);
        DataLoader.Save(DataLoader.SoundKey.Bgm.ToString(), isBgmMute);

        return isBgmMute;
    }
    public bool OnClickEsmMuteButton()
    {
        isEsmMute = !isEsmMute;
        esmPlayer.SetActive(isEsmMute);
        DataLoader.Save(DataLoader.SoundKey.Esm.ToString(), isEsmMute);

        return isEsmMute;
    }

    public bool GetIsBgmMute() => isBgmMute;
    public bool GetIsEsmMute() => isEsmMute;

}
