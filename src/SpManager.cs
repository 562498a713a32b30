/*
 * Tracks sp as two counters: fullSp, the total earned, and currentSp, the unspent part. Both
 * default to 1 and are loaded from DataLoader when saved keys exist. Spending and earning update
 * the sp text through SpUIManager but do not save; ResetSp and SaveDataToLocal write both values.
 * A reset, given at once to no-ads players or through a rewarded video otherwise, refunds all sp
 * and then has the skill, equip and player managers reset and refresh.
 */
using UnityEngine;
using Percent.Event;
using Percent.AppsFlyer;
public class SpManager : MonoBehaviour
{
    [SerializeField] private SpUIManager spUIManager;

    private PercentTracker tracker;

    private int fullSp = 1;
    private int currentSp = 1;

    public static SpManager instance = null;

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
        if (DataLoader.CheckKey(DataLoader.PlayDataKey.FullSp.ToString()))
        {
            fullSp = DataLoader.LoadToInt(DataLoader.PlayDataKey.FullSp.ToString());
        }
        if (DataLoader.CheckKey(DataLoader.PlayDataKey.CurrentSp.ToString()))
        {
            currentSp = DataLoader.LoadToInt(DataLoader.PlayDataKey.CurrentSp.ToString());
        }

        tracker = gameObject.AddComponent<PercentTracker>();
        spUIManager.SetSpText(currentSp);
    }

    public void MinusSp(int value)
    {
        // No range check is done here; HasEnoughSp is the method that tests whether an amount can
        // be spent and shows the shortage notice.
        currentSp -= value;
        spUIManager.SetSpText(currentSp);
    }

    /// <summary>
    /// Earning raises both counters so points already spent stay spent; full 5 and current 2 plus 1
    /// gives full 6 and current 3.
    /// </summary>
    public void PlusSp(int value)
    {
        fullSp += value;
        currentSp += value;
        spUIManager.SetSpText(currentSp);
    }

    public void ResetSp()
    {
        // Refunds every spent point, so full 6 and current 3 becomes current 6. The refund is
        // saved first; passive skills, unit skills and equipped units are then reset, and the
        // player is refreshed last, after the others have changed.
        currentSp = fullSp;
        spUIManager.SetSpText(currentSp);
        SaveDataToLocal();
        PassiveSkillManager.instance.Reset();
        UnitSkillManager.instance.Reset();
        UnitEquipManager.instance.Reset();
        PlayerRefreshManager.instance.Refresh();
    }

    public bool HasEnoughSp(int sp)
    {
        if (currentSp >= sp)
        {
            return true;
        }
        spUIManager.PlayNotEnoughSpAnim($"Not enough sp");
        return false;
    }

    /// <summary>
    /// These setters change the stored value only; the sp text is not redrawn.
    /// </summary>
    public void SetCurrentSp(int sp) => currentSp = sp;
    public void SetFullSp(int sp) => fullSp = sp;

    public void OnClickOpenResetSpPopUpButton()
    {
        // Press and release of the reset button: the press shows sprite 0, and the release shows
        // sprite 1 and opens the popup with the button that matches the no-ads state.
        spUIManager.SetResetButtonImage(0);
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OffClickOpenResetSpPopUpButton()
    {
        spUIManager.SetResetButtonImage(1);
        spUIManager.OpenSpResetPanel();
        spUIManager.SetSpResetButton(AdManager.instance.isNoAds);
        EsmPlayer.instance.DoPopUpSound();
    }

    public void OnClickCloseResetSpPopUpButton()
    {
        spUIManager.CloseSpResetPanel();
        EsmPlayer.instance.DoClosePopUpSound();
    }
    public void OnClickResetSpButton()
    {
        // No-ads players get the reset immediately, without a video.
        if (AdManager.instance.isNoAds)
        {
            ResetSp();
            spUIManager.DoResetCompletedAnim();
            OnClickCloseResetSpPopUpButton();
            return;
        }
        if (MySingleton<MopubCommunicator>.Instance.hasVideo())
        {
            // The reset, analytics events and reward tracking all run inside the video callback,
            // so nothing is refunded unless that callback runs.
            MySingleton<MopubCommunicator>.Instance.showVideo(new MopubCallback( () => {
                ResetSp();
                GAManager.Instance.SendEvent_SpReset();
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_RV");
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_AD");
                spUIManager.DoResetCompletedAnim();
                tracker.triggerSeeAdsReward();
                AdManager.instance.CheckRvWatch3Times();
                OnClickCloseResetSpPopUpButton();
            }));
        }
        else
        {
            // With no video ready, a load is requested and the player is told to wait; pressing
            // again later tries once more.
            MySingleton<MopubCommunicator>.Instance.loadVideo();
            spUIManager.WaitForAdAnim($"Not ad loaded..\nplease wait!");
        }
    }

    public void SaveDataToLocal()
    {
        DataLoader.Save(DataLoader.PlayDataKey.CurrentSp.ToString(), instance.currentSp);
        DataLoader.Save(DataLoader.PlayDataKey.FullSp.ToString(), instance.fullSp);
    }
}
