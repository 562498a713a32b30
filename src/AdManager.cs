using UnityEngine;
using Percent.Event;
using Percent.AppsFlyer;

/// <summary>
/// Keeps the no-ads flag, the x-value ads of the result panels and the count of rewarded videos.
/// </summary>
public class AdManager : MonoBehaviour
{
    public static AdManager instance = null;

    [SerializeField] private AdUIManager adUIManager;

    /// <summary>
    /// Saved under the no-ads pack's key (DataLoader.Package.Pack1) by RestoreManager.
    /// </summary>
    public bool isNoAds;

    /// <summary>
    /// Indexed by AdUIManager.Type: each panel's ad can be watched once until ResetPlayAd.
    /// </summary>
    private bool[] isWatched = new bool[2];
    private int xAdValue = 3;
    private int rvWatchCount;
    private PercentTracker tracker;

    private void Awake()
    {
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
        isNoAds = DataLoader.LoadToBool(DataLoader.Package.Pack1.ToString());
        tracker = gameObject.AddComponent<PercentTracker>();
    }

    public void ResetPlayAd(AdUIManager.Type type)
    {
        isWatched[(int)type] = false;
        adUIManager.SetAdButton(type, true);
    }

    /// <summary>
    /// Returns the multiplier the panel's ad gives to the staged coin reward.
    /// </summary>
    public int SetXAdValue(AdUIManager.Type type)
    {
        adUIManager.SetXValueText(type, xAdValue);
        return xAdValue;
    }

    /// <summary>
    /// Multiplies the staged coins; GameManager credits them when the panel is left. No-ads users
    /// get it without a video, as with the SP reset.
    /// </summary>
    public void ShowPlayAd(AdUIManager.Type type, int xValue)
    {
        if (isWatched[(int)type])
        {
            return;
        }
        if (isNoAds)
        {
            GiveXReward(type, xValue);
            return;
        }
        if (MySingleton<MopubCommunicator>.Instance.hasVideo())
        {
            MySingleton<MopubCommunicator>.Instance.showVideo(() =>
            {
                GiveXReward(type, xValue);
                tracker.triggerSeeAdsReward();
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_RV");
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_AD");
                CheckRvWatch3Times();
            });
        }
        else
        {
            MySingleton<MopubCommunicator>.Instance.loadVideo();
            adUIManager.ShowAdNotLoadTextAnim();
        }
    }

    private void GiveXReward(AdUIManager.Type type, int xValue)
    {
        isWatched[(int)type] = true;
        MoneyManager.instance.currentCoin *= xValue;
        adUIManager.SetAdButton(type, false);
    }

    /// <summary>
    /// Called after every rewarded video; the third one of a session is reported once.
    /// </summary>
    public void CheckRvWatch3Times()
    {
        rvWatchCount++;
        if (rvWatchCount == 3)
        {
            Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_RV_3Times");
        }
    }
}
