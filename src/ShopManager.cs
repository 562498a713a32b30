/*
 * Runs the shop as one persistent MonoBehaviour. Button handlers check coin or cash through
 * MoneyManager, deduct the price, draw a reward from a box object and pass the result to ShopUI.
 * Real-money purchases go through IapManager, and the result comes back through the BoolEvent
 * fields wired in Init to the R_ handlers, which report the purchase and mark packages sold out.
 * Rewards with several results wait in the getCha lists and are shown one per click until the list
 * is empty. Popups store the chosen box type, and the later buy click reads it.
 */
using System.Collections.Generic;
using UnityEngine;
using Percent;
using Percent.Event;
using Percent.AppsFlyer;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; any later ShopManager destroys its own GameObject, so this always
    /// points at the surviving one.
    /// </summary>
    public static ShopManager instance = null;

    /// <summary>
    /// Every visual change goes through this reference, so Init and all handlers need it assigned
    /// in the Inspector before Awake runs.
    /// </summary>
    [SerializeField]
    private ShopUI shopUI;
    /// <summary>
    /// Written by OnClickOpenCoreGetchaPopUp and read by OnClickBuyCoreBoxButton. If buy runs
    /// before any popup was opened, it holds the enum default, Normal.
    /// </summary>
    private CoreBoxType currentSelectedCoreBoxType;
    /// <summary>
    /// Written by OpenGoldBuyPopUp and read by BuyGold. Its default is Normal.
    /// </summary>
    private GoldBoxType currentSelectedGoldBoxType;

    /// <summary>
    /// Added in Awake, after Init. The R_ handlers call it only when an IAP result arrives, which
    /// happens after Awake has finished.
    /// </summary>
    private PercentTracker tracker;

    /// <summary>
    /// Draws for both the coin-free cash box and the spaceship packs, including the single legend
    /// draw.
    /// </summary>
    private SpaceCraftBox spacecraftBox = new SpaceCraftBox();
    /// <summary>
    /// Its count is loaded in Init and saved after each gold purchase, so it persists between
    /// sessions and is passed to GetPrice and to analytics.
    /// </summary>
    private GoldSpaceCraftBox goldSpaceshipBox = new GoldSpaceCraftBox();
    /// <summary>
    /// The order matches CoreBoxType, so (int)currentSelectedCoreBoxType indexes the right box. For
    /// example, Premium = 2 selects CorePremiumBox.
    /// </summary>
    private CoreBox[] coreBoxs = new CoreBox[]
    {
        new CoreNormalBox(),
        new CoreMultiNormalBox(),
        new CorePremiumBox(),
        new CoreMultiPremiumBox()
    };
    /// <summary>
    /// The order matches GoldBoxType, so index 1 (Rare) selects RareGoldBox.
    /// </summary>
    private GoldBox[] goldBoxs = new GoldBox[]
    {
        new NormalGoldBox(),
        new RareGoldBox(),
        new GodGoldBox()
    };
    /// <summary>
    /// The index here is also the sold-out panel index in ShopUI, and Init casts it to
    /// DataLoader.Package to build the saved key.
    /// </summary>
    private Package[] packages = new Package[]
    {
        new NoAdsPack(),
        new SpaceshipPack(),
        new LegendUnitPack(),
        new LegendSpaceshipPack()
    };
    /// <summary>
    /// Only element 0 is used in this class, by the rewarded-video purchase.
    /// </summary>
    private CrystalBox[] crystalBoxs = new CrystalBox[]
    {
        new AdCrystalBox(),
        new NormalCrystalBox(),
        new RareCrystalBox(),
        new EpicCrystalBox(),
        new LegendCrystalBox(),
        new GodCrystalBox()
    };
    /// <summary>
    /// Queue of drawn aircraft indices for the pack result panels. Each display step reads element
    /// 0 and then removes it.
    /// </summary>
    private List<int> getChaAircraftIndexList = new List<int>();
    private List<int> getChaUnitIndexList = new List<int>();
    /// <summary>
    /// These two lists stay the same length: element k of the index list pairs with element k of
    /// the count list for the same draw.
    /// </summary>
    private List<int> getChaCoreIndexList = new List<int>();
    private List<int> getChaCoreCountList = new List<int>();

    /// <summary>
    /// Each event is passed to IapManager.buy and receives the purchase result as a bool. The
    /// listeners are attached once in Init.
    /// </summary>
    private BoolEvent onNoAds = new BoolEvent();
    private BoolEvent onSpaceshipPack = new BoolEvent();
    private BoolEvent onLegendUnitPack = new BoolEvent();
    private BoolEvent onLegendSpaceshipPack = new BoolEvent();

    private BoolEvent onNormalCrystalBox = new BoolEvent();
    private BoolEvent onRareCrystalBox = new BoolEvent();
    private BoolEvent onEpicCrystalBox = new BoolEvent();
    private BoolEvent onLegendCrystalBox = new BoolEvent();
    private BoolEvent onGodCrystalBox = new BoolEvent();

    /// <summary>
    /// 박스 종류
    /// </summary>
    public enum CoreBoxType { Normal, NormalMulti, Premium, PremiumMulti };

    public enum GoldBoxType { Normal, Rare, God };
    
    private void Awake()
    {
        // The first instance to wake claims the singleton. A duplicate from a reloaded scene
        // destroys its GameObject and returns before it can register listeners or add a tracker.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }
        // Init and the tracker setup below run only on the kept instance.
        DontDestroyOnLoad(gameObject);

        Init();
        tracker = gameObject.AddComponent<PercentTracker>();
    }

    private void Init()
    {
        // Binds each IAP result event to its R_ handler. Without this, a completed purchase would
        // reach an event with no listener and grant nothing here.
        onNoAds.AddListener(R_OnClickBuyNoAdsPackage);
        onSpaceshipPack.AddListener(R_OnClickBuySpaceshipPackage);
        onLegendUnitPack.AddListener(R_OnClickBuyLegendUnitPackage);
        onLegendSpaceshipPack.AddListener(R_OnClickBuyLegendAircraftPackage);
        onNormalCrystalBox.AddListener(R_OnClickBuyNormalCrystalBox);
        onRareCrystalBox.AddListener(R_OnClickBuyRareCrystalBox);
        onEpicCrystalBox.AddListener(R_OnClickBuyEpicCrystalBox);
        onLegendCrystalBox.AddListener(R_OnClickBuyLegendCrystalBox);
        onGodCrystalBox.AddListener(R_OnClickBuyGodCrystalBox);

        for (int i = 0; i < packages.Length; i++)
        {
            // The panel is hidden first so that only a saved key can mark a package sold out. For
            // i = 1, the key is the name of the DataLoader.Package member with value 1.
            shopUI.ShowSoldOutPanel(i, false);
            if (DataLoader.CheckKey(((DataLoader.Package)i).ToString()) == true)
            {
                shopUI.ShowSoldOutPanel(i, true);
                shopUI.InActivateBuyPackButton(i);
            }
        }
        // Pack index 2 can also become sold out through saved unit keys, which the loop above does
        // not check.
        CheckLegendUnitSoldOut();

        // Without a saved key, count keeps its field value, so the first price label uses the
        // box's initial count.
        if (DataLoader.CheckKey(DataLoader.Item.GoldSpaceshipBoxCount.ToString()) == true)
        {
            goldSpaceshipBox.count = DataLoader.LoadToInt(DataLoader.Item.GoldSpaceshipBoxCount.ToString());
        }
        shopUI.SetGoldAircraftBuyPriceText(goldSpaceshipBox.GetPrice());
    }

    #region 함재기 일반 함대 열기
    /// <summary>
    /// 함재기 일반 함대 열기 버튼을 클릭하면 호출됨
    /// </summary>
    public void OnClickOpenAircraftGetChaPopUp()
    {
        shopUI.OpenAircraftGetChaPopUpPanel();
        EsmPlayer.instance.DoPopUpSound();
    }

    /// <summary>
    /// 함재기 일반 함대 팝업을 끄는 버튼을 클릭하면 호출됨
    /// </summary>
    public void OnClickCloseAircraftGetChaPopUp()
    {
        shopUI.CloseAircraftGetChaPopUpPanel();
        EsmPlayer.instance.DoClosePopUpSound();
    }

    /// <summary>
    /// 돈이 있으면 일반 함대열기를 한다.
    /// </summary>
    public void OnClickBuyAircraftBox()
    {
        // This box is paid in cash. If cash is short, only the failure sound plays and nothing is
        // drawn.
        if (MoneyManager.instance.HasEnoughCash(spacecraftBox.price) == false)
        {
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            return;
        }
        MoneyManager.instance.PlusFullCash(-spacecraftBox.price);

        // One draw gives an aircraft index. That index adds one upgrade level, unlocks the card
        // and fills every result field below.
        int index = spacecraftBox.DoGetCha();

        GAManager.Instance.SendEvent_BuySpaceship();

        AircraftUpgradeManager.instance.UpgradeAircraft(index, 1);
        AircraftUpgradeManager.instance.UnLockCard(index);

        shopUI.SetAircraftGetChaResultIconImage(index);
        shopUI.SetAircraftGetChaResultNameText(index);
        shopUI.SetAircraftGetChaResultGradeText(index);
        // The card and outline images are chosen by the aircraft's grade value, not by its index.
        shopUI.SetAircraftCardImage((int)PlayData.aircrafts[index].grade);
        shopUI.SetAircraftOutlineImage((int)PlayData.aircrafts[index].grade);

        shopUI.ShowAircraftGetChaResultPanel();
    }

    /// <summary>
    /// X 버튼은 클릭하면 호출됨
    /// </summary>
    public void OnClickCloseAircraftGetChaResult()
    {
        shopUI.CloseAircraftGetChaResultPanel();
    }
    #endregion

    #region 함재기 고급 함대 열기
    /// <summary>
    /// 함재기 고급 함대 열기 버튼을 클릭하면 호출됨
    /// </summary>
    public void OnClickOpenGoldAircraftGetChaPopUp()
    {
        shopUI.OpenGoldAircraftGetChaPopUpPanel();
        // The price is refreshed on every open because it is read from GetPrice, which may change
        // as count grows.
        shopUI.SetGoldAircraftBuyPriceText(goldSpaceshipBox.GetPrice());
        EsmPlayer.instance.DoPopUpSound();
    }

    /// <summary>
    /// 함재기 고급 뽑기 팝업을 끄는 버튼을 클릭하면 호출됨
    /// </summary>
    public void OnClickCloseGoldAircraftGetChaPopUp()
    {
        shopUI.CloseGoldAircraftGetChaPopUpPanel();
        EsmPlayer.instance.DoClosePopUpSound();
    }

    /// <summary>
    /// 돈이 있으면 고급 함재기 함대열기를 한다.
    /// </summary>
    public void OnClickBuyGoldAircraftBox()
    {
        // GetPrice is called twice, for the check and for the deduction. Both calls read the same
        // count, because count only changes after the deduction.
        if (MoneyManager.instance.HasEnoughCoin(goldSpaceshipBox.GetPrice()) == false)
        {
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            return;
        }
        MoneyManager.instance.PlusFullCoin(-goldSpaceshipBox.GetPrice());

        int index = goldSpaceshipBox.DoGetCha();

        // Count is increased and saved right after the draw. The analytics event and the price
        // label below both see the new value.
        goldSpaceshipBox.count += 1;
        DataLoader.Save(DataLoader.Item.GoldSpaceshipBoxCount.ToString(), goldSpaceshipBox.count);

        GAManager.Instance.SendEvent_BuyGoldSpaceship(goldSpaceshipBox.count);

        AircraftUpgradeManager.instance.UpgradeAircraft(index, 1);
        AircraftUpgradeManager.instance.UnLockCard(index);

        shopUI.SetAircraftGetChaResultIconImage(index);
        shopUI.SetAircraftGetChaResultNameText(index);
        shopUI.SetAircraftGetChaResultGradeText(index);
        shopUI.SetAircraftCardImage((int)PlayData.aircrafts[index].grade);
        shopUI.SetAircraftOutlineImage((int)PlayData.aircrafts[index].grade);
        shopUI.ShowAircraftGetChaResultPanel();

        // Updates the label to GetPrice for the new count, ready for the next purchase.
        shopUI.SetGoldAircraftBuyPriceText(goldSpaceshipBox.GetPrice());
    }
    #endregion

    #region Core 뽑기
    /// <summary>
    /// 코어 뽑기 버튼을 클릭하면 호출됨
    /// </summary>
    /// <param name="index">0 = Normal, 1 = NormalMulti, 2 = Premium, 3 = PremiumMulti</param>
    public void OnClickOpenCoreGetchaPopUp(int index)
    {
        // The index is the same value the parameter doc describes, and it also picks the price
        // from coreBoxs. It is cast into currentSelectedCoreBoxType for the buy step.
        shopUI.SetCoreBuyPopUpData(index, coreBoxs[index].price);

        shopUI.OpenCoreGetChaPopUpPanel();
        currentSelectedCoreBoxType = (CoreBoxType)index;
        EsmPlayer.instance.DoPopUpSound();
    }

    /// <summary>
    /// 코어 뽑기 팝업을 끄는 버튼을 클릭하면 호출됨
    /// </summary>
    public void OnClickCloseCorePopUp()
    {
        shopUI.CloseCoreGetChaPopUpPanel();
        EsmPlayer.instance.DoClosePopUpSound();
    }

    /// <summary>
    /// 코어 뽑기 자체를 누르면 호출됨
    /// </summary>
    public void OnClickBuyCoreBoxButton()
    {
        // The type is copied once, so every branch below uses the same value.
        CoreBoxType coreBoxType = currentSelectedCoreBoxType;

        // 로그 보냄
        switch (coreBoxType)
        {
            case CoreBoxType.Normal:
                GAManager.Instance.SendEvent_BuyNormalCoreBox();
                break;
            case CoreBoxType.NormalMulti:
                GAManager.Instance.SendEvent_BuyNormalMutiCoreBox();
                break;
            case CoreBoxType.Premium:
                GAManager.Instance.SendEvent_BuyPremiumCoreBox();
                break;
            case CoreBoxType.PremiumMulti:
            default:
                GAManager.Instance.SendEvent_BuyPremiumMutiCoreBox();
                break;
        }

        // 금액을 확인하고 연산한다.
        if (coreBoxType == CoreBoxType.Normal || coreBoxType == CoreBoxType.NormalMulti)
        {
            // Normal and NormalMulti are paid in coin. Premium and PremiumMulti, below, are paid
            // in cash. If money is short, the handler returns before the lists are cleared, so
            // earlier results are kept.
            if (MoneyManager.instance.HasEnoughCoin(coreBoxs[(int)coreBoxType].price) == false)
            {
                EsmPlayer.instance.DoNoUpgradeButtonSound();
                return;
            }
            MoneyManager.instance.PlusFullCoin(-coreBoxs[(int)coreBoxType].price);
        }
        else if (coreBoxType == CoreBoxType.Premium || coreBoxType == CoreBoxType.PremiumMulti)
        {
            if (MoneyManager.instance.HasEnoughCash(coreBoxs[(int)coreBoxType].price) == false)
            {
                EsmPlayer.instance.DoNoUpgradeButtonSound();
                return;
            }
            MoneyManager.instance.PlusFullCash(-coreBoxs[(int)coreBoxType].price);
        }

        // The lists are cleared before the draws so that Retry only walks through this purchase.
        // The loop runs chance times, and each draw adds its core count to CoreUpgradeManager
        // right away.
        getChaCoreIndexList.Clear();
        getChaCoreCountList.Clear();

        // 뽑기를 진행한다.
        for (int i = 0; i < coreBoxs[(int)coreBoxType].chance; i++)
        {
            // 뽑기를 통해 코어 인덱스를 받는다.
            int index = coreBoxs[(int)coreBoxType].DoGetCha();
            getChaCoreIndexList.Add(index);

            // 코어의 인덱스를 이용하여 개수를 뽑는다.
            int coreCount = coreBoxs[(int)coreBoxType].GetCoreCount(PlayData.cores[index].grade);
            getChaCoreCountList.Add(coreCount);
            CoreUpgradeManager.instance.PlusCore(index, coreCount);
        }

        // 돈 작용이 없기 때문에 ResultPanel을 보여준다.
        shopUI.ShowCoreGetChaResultPanel();
        // Shows element 0 and then removes it from both lists. With chance = 3, two pairs remain
        // for the next two Retry clicks.
        shopUI.SetCoreGetChaResultNameText(getChaCoreIndexList[0]);
        shopUI.SetCoreGetChaResultIconImage(getChaCoreIndexList[0]);
        shopUI.SetCoreGetChaResultGradeText(getChaCoreIndexList[0]);
        shopUI.SetCoreGetChaResultCountText(getChaCoreCountList[0]);
        shopUI.SetCoreCardImage(getChaCoreIndexList[0]);
        getChaCoreIndexList.RemoveAt(0);
        getChaCoreCountList.RemoveAt(0);
    }

    /// <summary>
    /// Retry 버튼 클릭시 호출
    /// </summary>
    public void OnClickRetryGetChaPanel()
    {
        // When both lists are empty, every result has been shown, so this click closes the panel
        // instead of showing another.
        if (getChaCoreIndexList.Count == 0 && getChaCoreCountList.Count == 0)
        {
            shopUI.CloseCoreGetChaResultPanel();
            return;
        }

        shopUI.RetryCoreGetChaResultPanel();
        shopUI.SetCoreGetChaResultNameText(getChaCoreIndexList[0]);
        shopUI.SetCoreGetChaResultIconImage(getChaCoreIndexList[0]);
        shopUI.SetCoreGetChaResultGradeText(getChaCoreIndexList[0]);
        shopUI.SetCoreGetChaResultCountText(getChaCoreCountList[0]);
        shopUI.SetCoreCardImage(getChaCoreIndexList[0]);
        // Both lists drop their head together to keep each index paired with its count.
        getChaCoreCountList.RemoveAt(0);
        getChaCoreIndexList.RemoveAt(0);
    }
    #endregion

    #region 크리스탈 뽑기
    public void OnClickBuyAdCrystalBox()
    {
        // The reward code in the lambda runs only as the video's callback. If no video is ready, a
        // load is requested and a message is shown, and the player must tap again.
        if (MySingleton<MopubCommunicator>.Instance.hasVideo() == true)
        {
            MySingleton<MopubCommunicator>.Instance.showVideo(() =>
            {
                // Element 0 is the ad box. Buy is the only step here that grants its reward.
                crystalBoxs[0].Buy();
                
                tracker.triggerSeeAdsReward();    //GA: 보상형 광고 보기 완료시 호출 
                
                GAManager.Instance.SendEvent_BuyCrystal10();
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_RV");
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_AD");
                AdManager.instance.CheckRvWatch3Times();
            });
        }
        else
        {
            MySingleton<MopubCommunicator>.Instance.loadVideo();
            shopUI.ShowAdNotLoadTextAnim();
        }
    }

    public void OnClickBuyNormalCrystalBox()
    {
        // The number picks the product inside IapManager. onNormalCrystalBox later delivers the
        // result to R_OnClickBuyNormalCrystalBox.
        MySingleton<IapManager>.Instance.buy(4, onNormalCrystalBox, true);
    }

    public void OnClickBuyRareCrystalBox()
    {
        MySingleton<IapManager>.Instance.buy(5, onRareCrystalBox, true);
    }

    public void OnClickBuyEpicCrystalBox()
    {
        MySingleton<IapManager>.Instance.buy(6, onEpicCrystalBox, true);
    }

    public void OnClickBuyLegendCrystalBox()
    {
        MySingleton<IapManager>.Instance.buy(7, onLegendCrystalBox, true);
    }

    public void OnClickBuyGodCrystalBox()
    {
        MySingleton<IapManager>.Instance.buy(8, onGodCrystalBox, true);
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyNormalCrystalBox(bool _isResult)
    {
        // A false result means the purchase did not complete, so nothing is reported or recorded.
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_normal_crystal_box");   //GA: 인앱 결제 보상확인 후 호출

        GAManager.Instance.SendEvent_BuyCrystal120();
        Startup.Instance.SendEventByAppsFlyer("buy", "Crystal A120");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");

        // Nothing in this handler adds crystals directly. The purchase is passed to RestoreManager
        // after the tracker and analytics calls.
        RestoreManager.Instance.OnBuyNormalCrystalBox(true);
        
        EsmPlayer.instance.DoGetMoneySound();
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyRareCrystalBox(bool _isResult)
    {
        // Same flow as the normal crystal handler, with the rare box's tracker name, analytics
        // event and RestoreManager call.
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_rare_crystal_box");   //GA: 인앱 결제 보상확인 후 호출 

        GAManager.Instance.SendEvent_BuyCrystal650();
        Startup.Instance.SendEventByAppsFlyer("buy", "Crystal B650");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");

        RestoreManager.Instance.OnBuyRareCrystalBox(true);
        EsmPlayer.instance.DoGetMoneySound();
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyEpicCrystalBox(bool _isResult)
    {
        // Same flow as the normal crystal handler, for the epic box.
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_epic_crystal_box");   //GA: 인앱 결제 보상확인 후 호출 

        GAManager.Instance.SendEvent_BuyCrystal1400();
        Startup.Instance.SendEventByAppsFlyer("buy", "Crystal C1400");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");

        RestoreManager.Instance.OnBuyEpicCrystalBox(true);
        EsmPlayer.instance.DoGetMoneySound();
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyLegendCrystalBox(bool _isResult)
    {
        // Same flow as the normal crystal handler, for the legend box.
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_legend_crystal_box");   //GA: 인앱 결제 보상확인 후 호출 

        GAManager.Instance.SendEvent_BuyCrystal4500();
        Startup.Instance.SendEventByAppsFlyer("buy", "Crystal D4500");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");

        RestoreManager.Instance.OnBuyLegendCrystalBox(true);
        EsmPlayer.instance.DoGetMoneySound();
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyGodCrystalBox(bool _isResult)
    {
        // Same flow as the normal crystal handler, for the god box.
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_god_crystal_box");   //GA: 인앱 결제 보상확인 후 호출 
        
        GAManager.Instance.SendEvent_BuyCrystal8000();
        Startup.Instance.SendEventByAppsFlyer("buy", "Crystal E8000");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");

        RestoreManager.Instance.OnBuyGodCrystalBox(true);
        EsmPlayer.instance.DoGetMoneySound();
    }
    #endregion

    #region 골드박스 뽑기
    public void OpenGoldBuyPopUp(int index)
    {
        // The index is cast to GoldBoxType and also selects the price from goldBoxs. Both rely on
        // the array order matching the enum.
        currentSelectedGoldBoxType = (GoldBoxType)index;
        shopUI.OpenGoldBuyPopUpPanel();
        shopUI.SetGoldBuyPopUpPriceText(goldBoxs[index].price);
        EsmPlayer.instance.DoPopUpSound();
    }

    public void CloseGoldBuyPopUp()
    {
        shopUI.CloseGoldBuyPopUpPanel();
        EsmPlayer.instance.DoClosePopUpSound();
    }

    public void BuyGold()
    {
        GoldBoxType goldBoxType = currentSelectedGoldBoxType;

        // GetReward alone decides success. On false, only the failure sound plays and the popup
        // stays open.
        if (goldBoxs[(int)goldBoxType].GetReward() == false)
        {
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            return;
        }
        // Analytics are sent only after a successful GetReward. Any value other than Normal or
        // Rare falls to the God event.
        switch (goldBoxType)
        {
            case GoldBoxType.Normal:
                GAManager.Instance.SendEvent_BuyNormalGoldBox();
                break;
            case GoldBoxType.Rare:
                GAManager.Instance.SendEvent_BuyRareGoldBox();
                break;
            default:
                GAManager.Instance.SendEvent_BuyGodGoldBox();
                break;
        }

        shopUI.CloseGoldBuyPopUpPanel();
        EsmPlayer.instance.DoGetMoneySound();
    }
    #endregion

    #region 패키지 구입
    public void CheckLegendUnitSoldOut()
    {
        // Pack 2 is shown as sold out only when both unit keys are saved. One key alone leaves it
        // available.
        if (DataLoader.CheckKey(DataLoader.PurchasedUnit.PurchasedUnit11.ToString()) == true)
        {
            if (DataLoader.CheckKey(DataLoader.PurchasedUnit.PurchasedUnit12.ToString()) == true)
            {
                shopUI.ShowSoldOutPanel(2, true);
                shopUI.InActivateBuyPackButton(2);
            }
        }
    }

    public void OnClickBuyNoAds()
    {
        // Product 0 matches packages[0], the no-ads pack, whose result returns through onNoAds.
        MySingleton<IapManager>.Instance.buy(0, onNoAds, true);
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyNoAdsPackage(bool _isResult)
    {
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_no_ads");   //GA: 인앱 결제 보상확인 후 호출 
        
        RestoreManager.Instance.OnBuyNoAds(true);

        GAManager.Instance.SendEvent_BuyNoadsPack();
        Startup.Instance.SendEventByAppsFlyer("buy", "Pack NOADS");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");

        // The touch panel waits for OnClickNoAdsResultPanel. The sold-out state is set here in
        // ShopUI only; this handler writes no DataLoader key.
        shopUI.OpenNoAdsTouchPanel();
        shopUI.ShowSoldOutPanel(0, true);
        shopUI.InActivateBuyPackButton(0);
    }

    public void OnClickNoAdsResultPanel()
    {
        shopUI.ShowNoAdsRewardAnim();
        // Plays the money count effect of the no-ads package after the player taps the touch
        // panel.
        packages[0].DoMoneyCountMotion();
        EsmPlayer.instance.DoGetOtherSound();
    }

    public void OnClickBuySpaceshipPack()
    {
        MySingleton<IapManager>.Instance.buy(1, onSpaceshipPack, true);
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuySpaceshipPackage(bool _isResult)
    {
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_spaceships_pack");   //GA: 인앱 결제 보상확인 후 호출 

        GAManager.Instance.SendEvent_BuySpaceShipPack();
        Startup.Instance.SendEventByAppsFlyer("buy", "Pack Spaceship");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");
        
        RestoreManager.Instance.OnBuySpaceshipPack(true);

        // Three draws from the regular spaceship box. Each aircraft gains one upgrade level and is
        // unlocked before anything is shown.
        getChaAircraftIndexList.Clear();
        for (int i = 0; i < 3; i++)
        {
            getChaAircraftIndexList.Add(spacecraftBox.DoGetCha());
            AircraftUpgradeManager.instance.UpgradeAircraft(getChaAircraftIndexList[i], 1);
            AircraftUpgradeManager.instance.UnLockCard(getChaAircraftIndexList[i]);
        }

        shopUI.OpenSpaceshipPackTouchPanel();

        // Saving the key makes Init show this pack as sold out on later launches.
        DataLoader.Save(DataLoader.Package.Pack2.ToString(), true);
        shopUI.ShowSoldOutPanel(1, true);
        shopUI.InActivateBuyPackButton(1);
    }

    /// <summary>
    /// The first of the three results is shown after the touch panel is tapped, leaving two for
    /// Retry.
    /// </summary>
    public void OnClickAircraftX3ResultPanel()
    {
        shopUI.CloseSpaceshipPackTouchPanel();
        shopUI.SetSpaceshipPackResultIconImage(getChaAircraftIndexList[0]);
        shopUI.SetSpaceshipPackResultNameText(getChaAircraftIndexList[0]);
        shopUI.SetSpaceshipPackResultGradeText(getChaAircraftIndexList[0]);
        shopUI.SetSpaceshipPackOutlineImage((int)PlayData.aircrafts[getChaAircraftIndexList[0]].grade);
        shopUI.SetSpaceshipPackCardImage((int)PlayData.aircrafts[getChaAircraftIndexList[0]].grade);
        shopUI.ShowSpaceshipPackResultPanel();
        getChaAircraftIndexList.RemoveAt(0);
    }

    public void OnClickRetryAircraftX3Package()
    {
        // After the third result is consumed, the next click closes the panel and plays
        // packages[1]'s money effect.
        if (getChaAircraftIndexList.Count == 0)
        {
            shopUI.CloseSpaceshipPackResultPanel();
            packages[1].DoMoneyCountMotion();
            return;
        }

        shopUI.RetrySpaceshipPackResultPanel();
        shopUI.SetSpaceshipPackResultIconImage(getChaAircraftIndexList[0]);
        shopUI.SetSpaceshipPackResultNameText(getChaAircraftIndexList[0]);
        shopUI.SetSpaceshipPackResultGradeText(getChaAircraftIndexList[0]);
        shopUI.SetSpaceshipPackOutlineImage((int)PlayData.aircrafts[getChaAircraftIndexList[0]].grade);
        shopUI.SetSpaceshipPackCardImage((int)PlayData.aircrafts[getChaAircraftIndexList[0]].grade);
        getChaAircraftIndexList.RemoveAt(0);
    }

    /// <summary>
    /// 전설 유닛 구입버튼 클릭시 호출됨
    /// </summary>
    public void OnClickBuyLegendUnitPack()
    {
        MySingleton<IapManager>.Instance.buy(2, onLegendUnitPack, true);
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyLegendUnitPackage(bool _isResult)
    {
        if(_isResult==false) return;

        // If no legend unit could be unlocked, UnLockLegendUnitByPackage returns -1. The handler
        // then stops before reporting, recording, queueing or marking anything sold out.
        int index = UnitUnLockManager.instance.UnLockLegendUnitByPackage();
        if (index == -1)
        {
            return;
        }

        tracker.triggerInAppPurchase("egtan_legend_sattelite_pack");   //GA: 인앱 결제 보상확인 후 호출 

        GAManager.Instance.SendEvent_BuyLegendSatellitePack();
        Startup.Instance.SendEventByAppsFlyer("buy", "Pack LegendarySatellite");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");
        
        RestoreManager.Instance.OnBuyLegendUnitPack(true);

        // The unlocked unit's index is queued for OnClickLegendUnitResultPanel, which shows and
        // removes it.
        getChaUnitIndexList.Add(index);
        shopUI.OpenLegendUnitPackTouchPanel();

        DataLoader.Save(DataLoader.Package.Pack3.ToString(), true);
        shopUI.ShowSoldOutPanel(2, true);
        shopUI.InActivateBuyPackButton(2);
    }

    public void OnClickLegendUnitResultPanel()
    {
        shopUI.CloseLegendUnitPackTouchPanel();
        shopUI.SetLegendUnitPackResultIconImage(getChaUnitIndexList[0]);
        shopUI.SetLegendUnitPackResultNameText(getChaUnitIndexList[0]);
        // The grade text takes no index, so every unit shown by this pack gets the same grade
        // text.
        shopUI.SetLegendUnitPackResultGradeText();
        shopUI.ShowLegendUnitPackResultPanel();
        getChaUnitIndexList.RemoveAt(0);
    }

    public void OnClickRetryLegendUnitPackage()
    {
        // An empty queue means the unit was already shown, so this click closes the panel and
        // plays packages[2]'s money effect.
        if (getChaUnitIndexList.Count == 0)
        {
            shopUI.CloseLegendUnitPackResultPanel();
            packages[2].DoMoneyCountMotion();
            return;
        }

        shopUI.RetryLegendUnitPackResultPanel();
        shopUI.SetLegendUnitPackResultIconImage(getChaUnitIndexList[0]);
        shopUI.SetLegendUnitPackResultNameText(getChaUnitIndexList[0]);
        shopUI.SetLegendUnitPackResultGradeText();
        getChaUnitIndexList.RemoveAt(0);
    }

    public void OnClickBuyLegendSpaceshipPack()
    {
        MySingleton<IapManager>.Instance.buy(3, onLegendSpaceshipPack, true);
    }

    /// <summary>
    /// IAP성공후 넘어옴
    /// </summary>
    public void R_OnClickBuyLegendAircraftPackage(bool _isResult)
    {
        if(_isResult==false) return;

        tracker.triggerInAppPurchase("egtan_legend_spaceship_pack");   //GA: 인앱 결제 보상확인 후 호출 

        GAManager.Instance.SendEvent_BuyLegendSpaceshipPack();
        Startup.Instance.SendEventByAppsFlyer("buy", "Pack LegendarySpaceship");
        Startup.Instance.SendEventByAppsFlyer("buy", "Purchase_Count");
        
        RestoreManager.Instance.OnBuyLegendSpaceshipPack(true);

        // Unlike the three-draw pack, a single legend draw fills the list. The result panel then
        // empties it, so the first Retry closes the panel.
        getChaAircraftIndexList.Clear();
        getChaAircraftIndexList.Add(spacecraftBox.DoLegendGetCha());

        AircraftUpgradeManager.instance.UpgradeAircraft(getChaAircraftIndexList[0], 1);
        AircraftUpgradeManager.instance.UnLockCard(getChaAircraftIndexList[0]);

        shopUI.OpenLegendSpaceshipPackTouchPanel();

        // Saving the key makes Init show this pack as sold out on later launches.
        DataLoader.Save(DataLoader.Package.Pack4.ToString(), true);
        shopUI.ShowSoldOutPanel(3, true);
        shopUI.InActivateBuyPackButton(3);
    }

    public void OnClickLegendAircraftResultPanel()
    {
        shopUI.CloseLegendSpaceshipPackTouchPanel();
        shopUI.SetLegendSpaceshipPackResultIconImage(getChaAircraftIndexList[0]);
        shopUI.SetLegendSpaceshipPackResultNameText(getChaAircraftIndexList[0]);
        shopUI.SetLegendSpaceshipPackResultGradeText(getChaAircraftIndexList[0]);
        shopUI.SetLegendSpaceshipPackOutlineImage((int)PlayData.aircrafts[getChaAircraftIndexList[0]].grade);
        shopUI.ShowLegendSpaceshipPackResultPanel();
        getChaAircraftIndexList.RemoveAt(0);
    }

    public void OnClickRetryLegendAircraftPackage()
    {
        // An empty list means the one result was shown. The panel closes and packages[3]'s money
        // effect plays.
        if (getChaAircraftIndexList.Count == 0)
        {
            shopUI.CloseLegendSpaceshipPackResultPanel();
            packages[3].DoMoneyCountMotion();
            return;
        }

        shopUI.RetryLegendSpaceshipPackResultPanel();
        shopUI.SetLegendSpaceshipPackResultIconImage(getChaAircraftIndexList[0]);
        shopUI.SetLegendSpaceshipPackResultNameText(getChaAircraftIndexList[0]);
        shopUI.SetLegendSpaceshipPackResultGradeText(getChaAircraftIndexList[0]);
        shopUI.SetLegendSpaceshipPackOutlineImage((int)PlayData.aircrafts[getChaAircraftIndexList[0]].grade);
        getChaAircraftIndexList.RemoveAt(0);
    }
    #endregion

    #region Sp buy
    public void OnClickBuySpButton()
    {
        // A fixed price of 200 cash buys 5 Sp. Cash is deducted before Sp is added.
        int price = 200;
        // 돈이 있는지 확인한다.
        if (MoneyManager.instance.HasEnoughCash(price) == false)
        {
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            return;
        }
        MoneyManager.instance.PlusFullCash(-price);

        // 돈이 있다면 SpManager로 Sp를 받는다.
        SpManager.instance.PlusSp(5);

        // Panel을 닫아준다.
        OnClickShowSpBuyPanelButton(false);
        shopUI.PlaySpBuyPopUpTextAnim("<size=300>Sp +5</size>");

        GAManager.Instance.SendEvent_BuySp();

        // Both balances are saved right away, so the spent cash and the gained Sp are stored
        // together.
        MoneyManager.instance.SaveDataToLocal();
        SpManager.instance.SaveDataToLocal();

        EsmPlayer.instance.DoGetOtherSound();
    }

    public void OnClickShowSpBuyPanelButton(bool value)
    {
        // true opens the Sp panel with the popup sound, and false closes it with the close sound.
        if (value == true)
        {
            shopUI.OpenSpBuyPanel();
            EsmPlayer.instance.DoPopUpSound();
        }
        else
        {
            shopUI.CloseSpBuyPanel();
            EsmPlayer.instance.DoClosePopUpSound();
        }
    }
    #endregion
    
    #region Restore Function
    
    public void OnClickRestoreButton()
    {
        // All restore work is done by RestoreManager. This handler only starts it.
        RestoreManager.Instance.OnRestoreItems();
    }
    
    public void ShowFailToBuyAnim()
    {
        // Only plays the message animation. No purchase state is changed.
        shopUI.ShowInAppNotLoadTextAnim();
    }
    
    #endregion
}
