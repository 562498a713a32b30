/*
 * Offers a rental unit in exchange for watching a rewarded video and keeps one persistent
 * instance. TryToShowRentButton counts its calls and shows the rent button on every fifteenth call
 * while the stage is below 100. Pressing rent plays the video; its completion callback picks and
 * activates a unit, records ad events and hides the panel and the button. ReturnRentalUnit
 * deactivates the unit only when isRented and isUsed are both true.
 */
using UnityEngine;
using UnityEngine.UI;
using Percent.Event;
using Percent.AppsFlyer;

public class RentManager : MonoBehaviour
{
    public static RentManager instance = null;
    [SerializeField] private RentUIManager rentUIManger;
    [SerializeField] private Transform unitPoolTr;
    [SerializeField] private Transform unitSpawnPoint;
    private int rentPoint;
    /// <summary>
    /// Starting from 0, the fourteenth call leaves rentPoint at 14 and the button hidden. The
    /// fifteenth raises it to 15, shows the button and resets the count to 0.
    /// </summary>
    private int fullRentPoint = 15;
    private int maxStage = 100;
    public bool isRented;
    /// <summary>
    /// -1 means no unit is rented; other values are child indices in unitPoolTr.
    /// </summary>
    private int currentIndex = -1;
    private PercentTracker tracker;
    /// <summary>
    /// ReturnRentalUnit acts only once isUsed is true; within this class it is only ever set to
    /// false.
    /// </summary>
    public bool isUsed;
    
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
        tracker = gameObject.AddComponent<PercentTracker>();
        rentUIManger.ShowRentButton(false);
    }

    public void OnClickUnitRentPanelButton()
    {
        rentUIManger.OpenRentPanel();
    }

    public void OnClickCloseUnitRentPanelButton()
    {
        rentUIManger.CloseRentPanel();
    }

    public void OnClickUnitRentButton()
    {
        // Renting happens only inside the video's completion callback. If no video is ready, a
        // load is requested and the player must press the button again.
        if (MopubCommunicator.Instance.hasVideo())
        {
            MopubCommunicator.Instance.showVideo(() =>
            {
                RentUnit();
                tracker.triggerSeeAdsReward();

                OnClickCloseUnitRentPanelButton();
                rentUIManger.ShowRentButton(false);
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_RV");
                Startup.Instance.SendEventByAppsFlyer("ADS", "Watch_AD");
                AdManager.instance.CheckRvWatch3Times();
            });
        }
        else
        {
            MopubCommunicator.Instance.loadVideo();
            rentUIManger.ShowAdNotLoadTextAnim();
            return;
        }
    }

    public void TryToShowRentButton()
    {
        // From stage 100 onward the counter stops and the button state is left unchanged.
        if(StageManager.instance.GetStage() >= maxStage)
        {
            return;
        }

        rentPoint++;
        if (rentPoint < fullRentPoint)
        {
            rentUIManger.ShowRentButton(false);
        }
        else
        {
            rentUIManger.ShowRentButton(true);
            rentPoint = 0;
        }
    }

    public void RentUnit()
    {
        // The integer overload of Random.Range excludes its maximum, so this yields 0 or 1.
        currentIndex = Random.Range(0, 2);
        EquipRentUnit();
        isRented = true;
        isUsed = false;

        GAManager.Instance.SendEvent_LegendSatelliteRent();
    }

    public void ReturnRentalUnit()
    {
        // Returns nothing unless a unit is rented and has been marked used.
        if (isRented == false || isUsed == false)
        {
            return;
        }
        DisEquipRentUnit(currentIndex);
        currentIndex = -1;
        isRented = false;
        isUsed = false;
    }

    public void EquipRentUnit()
    {
        // Only the two UnitState values that mark rentable units are equipped. The value doubles
        // as the child index in the pool, so the pool's child order must follow those values.
        if (currentIndex != (int)UnitState.SatelliteState && currentIndex != (int)UnitState.TimeAttackState)
        {
            return;
        }

        unitPoolTr.GetChild(currentIndex).gameObject.SetActive(true);
        // Looks for the first slot holding -1. If one is found, the unit moves to the spawn point;
        // if none is, the unit is activated but stays where it was.
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            if (UnitEquipManager.instance.unitSlotList[i] != -1)
            {
                continue;
            }

            unitPoolTr.GetChild(currentIndex).position = unitSpawnPoint.position;
            break;
        }
    }

    public void DisEquipRentUnit(int index)
    {
        // The index is used directly as the pool child index, so -1 or an out-of-range value would
        // fail in GetChild.
        unitPoolTr.GetChild(index).gameObject.SetActive(false);
    }
}
