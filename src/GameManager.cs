/*
 * Runs a single persistent game manager that moves play between the lobby and a stage run and
 * settles its rewards. OnClickStartButton leaves the lobby and resets the run's money and ad
 * state. A stage ends in Fail or Success, and each computes the pending coin and cash rewards into
 * MoneyManager's current fields, saves progress and opens a result panel. The panel buttons then
 * add the pending amounts to the totals, clear them, reset playRatio, and go to the lobby, retry
 * the stage or go to the next one. Rental flags are set when a run starts, and the unit is
 * returned when a run ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Percent;
using Percent.Event;
using Percent.AppsFlyer;

public class GameManager : MonoBehaviour
{
    public static GameManager instance = null;

    /// <summary>
    /// Loby while in the lobby, None during a stage run.
    /// </summary>
    public State state;
    [SerializeField]
    private GameUIManager gameUIManager;
    [SerializeField]
    private GameObject endingCanvas;

    /// <summary>
    /// Reward multiplier chosen by the ad manager for the last result panel. It is used for the
    /// bonus coin figure and passed to the ad on click.
    /// </summary>
    private int xValue;
    /// <summary>
    /// Multiplies the fail coin reward. It is set outside this class and reset to 0 whenever a
    /// result panel is left.
    /// </summary>
    public float playRatio = 0;

    CorePlayBox corePlayBox = new CorePlayBox();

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
        state = State.Loby;
        gameUIManager.ShowOptionButton();

        tracker = gameObject.AddComponent<PercentTracker>();

        // Once the ending key has been saved, the ending canvas is destroyed. Otherwise it stays
        // hidden until Success reveals it.
        if (DataLoader.CheckKey(DataLoader.PlayDataKey.Ending.ToString())) Destroy(endingCanvas);
        else endingCanvas.SetActive(false);
    }


    public void OnClickStartButton()
    {
        state = State.None;
        // The stage-start analytics event is sent once, because the saved flag blocks it on later
        // starts.
        if (!DataLoader.CheckKey(DataLoader.Appsflyer.Stage1Start.ToString()))
        {
            Startup.Instance.SendEventByAppsFlyer("Fraud", "StageStart");
            DataLoader.Save(DataLoader.Appsflyer.Stage1Start.ToString(), true);
        }

        MoneyManager.instance.ResetCurrentMoney();
        AdManager.instance.ResetPlayAd(AdUIManager.Type.Fail);
        AdManager.instance.ResetPlayAd(AdUIManager.Type.Success);

        ViewChanger.instance.RunGameStartAnim();
        gameUIManager.ShowPauseButton();
        OptionManager.instance.ActivateOptionButton();

        // Starting a run with a rental marks the rental as used, so leaving to the lobby returns
        // it.
        if (RentManager.instance.isRented)
        {
            RentManager.instance.isUsed = true;
        }
    }

    public void Fail()
    {
        // Money is saved before the current amounts are cleared, and again after the fail reward
        // is set.
        MoneyManager.instance.SaveDataToLocal();
        MoneyManager.instance.ResetCurrentMoney();

        gameUIManager.OpenFailPanel();
        // Started by name so the interstitial appears half a second after the panel opens.
        StartCoroutine("ShowFailAd");
        EsmPlayer.instance.DoPopUpSound();
        xValue = AdManager.instance.SetXAdValue(AdUIManager.Type.Fail);
        ObstacleSpawner.instance.isRetry = true;
        ViewChanger.instance.Fail();
        // The fail reward scales the success base by playRatio and truncates. At stage 10 with
        // playRatio 0.5, (150 + 150) * 0.5 = 150 coins.
        MoneyManager.instance.currentCoin = (int)((150 + StageManager.instance.GetStage() * 15) * playRatio);
        // The second figure is the reward times xValue, shown as the ad bonus.
        gameUIManager.SetFailPanelData(MoneyManager.instance.currentCoin, xValue * MoneyManager.instance.currentCoin);

        MoneyManager.instance.SaveDataToLocal();

        //조직 반환
        RentManager.instance.ReturnRentalUnit();
        RentManager.instance.TryToShowRentButton();

        OptionManager.instance.InActivateOptionButton();
    }

    /**
     * 실패 판넬에서 노광고가 아닌 경우 전면 광고를 보여주는 함수
     */
    IEnumerator ShowFailAd()
    {

        yield return new WaitForSeconds(0.5f);
        // The interstitial is skipped for no-ads players or when cross promotion disallows it. If
        // none is loaded, a load is requested for next time.
        if (!AdManager.instance.isNoAds && CrossPromotion.isInterstitialShowable())
        {
            if (MySingleton<MopubCommunicator>.Instance.hasInsterstital())
            {
                MySingleton<MopubCommunicator>.Instance.showInterstitial((bool value) =>
                {
                    // Analytics fire only when the callback reports the ad as shown.
                    if (!value)
                        return;
                    tracker.triggerSeeAdsInterstitial();
                    Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_IS");
                    Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_AD");
                }
                );
                CrossPromotion.reportShowInterstitial();
            }
            else MySingleton<MopubCommunicator>.Instance.loadInterstitial();
        }
    }

    public void Success()
    {
        MoneyManager.instance.SaveDataToLocal();
        MoneyManager.instance.ResetCurrentMoney();

        gameUIManager.OpenSuccessPanel();
        EsmPlayer.instance.DoPopUpSound();
        ObstacleSpawner.instance.isRetry = false;
        xValue = AdManager.instance.SetXAdValue(AdUIManager.Type.Success);
        // The coin reward is 150 plus 15 per stage, so stage 20 gives 450.
        MoneyManager.instance.currentCoin = 150 + StageManager.instance.GetStage() * 15;

        // Every tenth stage grants 5 SP and a fixed 10 cash. Other stages grant 1 SP and 1 to 10
        // cash, since the integer Random.Range excludes its upper bound.
        if (StageManager.instance.GetStage() % 10 == 0)
        {
            SpManager.instance.PlusSp(5);
            MoneyManager.instance.currentCash = 10;
            gameUIManager.SetSuccessPanelData(5, MoneyManager.instance.currentCash, MoneyManager.instance.currentCoin, xValue * MoneyManager.instance.currentCoin);
        }
        else
        {
            SpManager.instance.PlusSp(1);
            MoneyManager.instance.currentCash = Random.Range(1, 11);
            gameUIManager.SetSuccessPanelData(1, MoneyManager.instance.currentCash, MoneyManager.instance.currentCoin, xValue * MoneyManager.instance.currentCoin);
        }
        // Analytics use the cleared stage number, before PlusStage advances it.
        GAManager.Instance.SendEvent_Clear(StageManager.instance.GetStage());
        Startup.Instance.SendEventByAppsFlyer("Stage", "StageClear " + StageManager.instance.GetStage());

        StageManager.instance.PlusStage(1);

        // Unlocks run after the increment, so they see the new stage.
        UnitEquipManager.instance.UnLockUnitSlotLive();
        UnitUnLockManager.instance.UnLockUnitLive(StageManager.instance.GetStage());
        StageManager.instance.SaveDataToLocal();
        SpManager.instance.SaveDataToLocal();
        MoneyManager.instance.SaveDataToLocal();

        //조직 반환
        RentManager.instance.ReturnRentalUnit();

        // This is compared after the increment, so it fires when the stage just cleared was 808.
        if (StageManager.instance.GetStage() == 809)
        {
            endingCanvas.SetActive(true);
            DataLoader.Save(DataLoader.PlayDataKey.Ending.ToString(), true);
        }
    }

    public void OnClickAdButton(int index)
    {
        AdManager.instance.ShowPlayAd((AdUIManager.Type)index, xValue);
    }

    public void OnClickGoToStationButton(int index)
    {
        state = State.Loby;
        // Pending rewards are added to the totals before being cleared. PlusFullCoin and
        // PlusFullCash ignore zero and save.
        MoneyManager.instance.PlusFullCoin(MoneyManager.instance.currentCoin);
        MoneyManager.instance.PlusFullCash(MoneyManager.instance.currentCash);

        MoneyManager.instance.ResetCurrentMoney();
        playRatio = 0;
        gameUIManager.ShowOptionButton();
        OptionManager.instance.ActivateOptionButton();
        EsmPlayer.instance.DoClosePopUpSound();

        //InStage UI
        if (index == 0)
        {
            gameUIManager.CloseFailPanel();
            ViewChanger.instance.RunGoToLobyAnim();
        }
        else if (index == 1)
        {
            gameUIManager.CloseSuccessPanel();
            ViewChanger.instance.RunGoToLobyAnim();
        }
        else
        {
            ObstacleSpawner.instance.isRetry = true;
            ViewChanger.instance.RunGoToLobyAnim();
        }

        //조직 반환
        if (RentManager.instance.isRented && RentManager.instance.isUsed)
        {
            RentManager.instance.ReturnRentalUnit();
        }
    }

    public void OnClickRetryButton()
    {
        MoneyManager.instance.PlusFullCoin(MoneyManager.instance.currentCoin);
        MoneyManager.instance.PlusFullCash(MoneyManager.instance.currentCash);
        MoneyManager.instance.ResetCurrentMoney();
        playRatio = 0;
        // Only the fail-side ad state is reset, since retry is offered from the fail panel.
        AdManager.instance.ResetPlayAd(AdUIManager.Type.Fail);
        ViewChanger.instance.Retry();
        gameUIManager.CloseFailPanel();
        EsmPlayer.instance.DoClosePopUpSound();
        OptionManager.instance.ActivateOptionButton();

        //조직
        if (RentManager.instance.isRented)
        {
            RentManager.instance.isUsed = true;
        }
    }

    public void OnClickNextStageButton()
    {
        MoneyManager.instance.PlusFullCoin(MoneyManager.instance.currentCoin);
        MoneyManager.instance.PlusFullCash(MoneyManager.instance.currentCash);
        MoneyManager.instance.ResetCurrentMoney();
        playRatio = 0;
        AdManager.instance.ResetPlayAd(AdUIManager.Type.Success);
        ViewChanger.instance.GoToNextStage();
        gameUIManager.CloseSuccessPanel();
        EsmPlayer.instance.DoClosePopUpSound();
        OptionManager.instance.ActivateOptionButton();

        //조직
        if (RentManager.instance.isRented)
        {
            RentManager.instance.isUsed = true;
        }
    }

    public enum State
    {
        Loby, None
    }
}
