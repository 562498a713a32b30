/*
 * Keeps background music and effect sound on or off across scenes by enabling or disabling two
 * player objects. The flags are static and start true; Init overwrites each one only if DataLoader
 * already holds a saved value, and each toggle saves at once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    [SerializeField] private GameObject bgmPlayer = null;
    [SerializeField] private GameObject esmPlayer = null;

    private static bool isBgmOn = true;
    private static bool isEsmOn = true;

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

        // Keeps this object alive across scene loads, so the sound players persist.
        DontDestroyOnLoad(gameObject);

        Init();
    }

    private void Init()
    {
        if (DataLoader.CheckKey(DataLoader.SoundKey.Bgm.ToString()))
        {
            isBgmOn = DataLoader.LoadToBool(DataLoader.SoundKey.Bgm.ToString());
        }
        if (DataLoader.CheckKey(DataLoader.SoundKey.Esm.ToString()))
        {
            isEsmOn = DataLoader.LoadToBool(DataLoader.SoundKey.Esm.ToString());
        }

        esmPlayer.SetActive(isEsmOn);
        bgmPlayer.SetActive(isBgmOn);
    }

    /// <summary>
    /// Flips, applies and saves in that order, then returns the new state so the caller can update
    /// its button; for example, true becomes false and the music player object is disabled.
    /// </summary>
    public bool OnClickBgmMuteButton()
    {
        isBgmOn = !isBgmOn;
        bgmPlayer.SetActive(isBgmOn);
        DataLoader.Save(DataLoader.SoundKey.Bgm.ToString(), isBgmOn);

        return isBgmOn;
    }
    public bool OnClickEsmMuteButton()
    {
        isEsmOn = !isEsmOn;
        esmPlayer.SetActive(isEsmOn);
        DataLoader.Save(DataLoader.SoundKey.Esm.ToString(), isEsmOn);

        return isEsmOn;
    }

    public bool GetIsBgmOn() => isBgmOn;
    public bool GetIsEsmOn() => isEsmOn;

}
