using UnityEngine;

/// <summary>
/// Unit pool children 0 to 9 open by stage; the legend units, BlackHole (child 10, saved as
/// PurchasedUnit11) and Sun (child 11, PurchasedUnit12), open only by the legend unit pack.
/// </summary>
public class UnitUnLockManager : MonoBehaviour
{
    public static UnitUnLockManager instance = null;

    /// <summary>
    /// One lock image a unit pool child; hidden once the unit can be equipped.
    /// </summary>
    [SerializeField] private GameObject[] unitLockImages = new GameObject[12];

    private int[] unLockStages = new int[10] { 1, 6, 11, 16, 21, 31, 41, 51, 71, 101 };
    private const int legendUnitStartIndex = 10;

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
        UnLockUnitLive(StageManager.instance.GetStage());
        for (int i = 0; i < 2; i++)
        {
            if (DataLoader.CheckKey(((DataLoader.PurchasedUnit)i).ToString()))
            {
                unitLockImages[legendUnitStartIndex + i].SetActive(false);
            }
        }
    }

    public void UnLockUnitLive(int stage)
    {
        for (int i = 0; i < unLockStages.Length; i++)
        {
            if (stage >= unLockStages[i])
            {
                unitLockImages[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens one legend unit not owned yet, picked at random when neither is, and returns its
    /// legend index (0 BlackHole, 1 Sun, as ShopUI's legend unit sprites), or -1 when both are owned.
    /// </summary>
    public int UnLockLegendUnitByPackage()
    {
        bool hasBlackHole = DataLoader.CheckKey(DataLoader.PurchasedUnit.PurchasedUnit11.ToString());
        bool hasSun = DataLoader.CheckKey(DataLoader.PurchasedUnit.PurchasedUnit12.ToString());
        if (hasBlackHole && hasSun)
        {
            return -1;
        }

        int index = hasBlackHole ? 1 : hasSun ? 0 : Random.Range(0, 2);
        DataLoader.Save(((DataLoader.PurchasedUnit)index).ToString(), true);
        unitLockImages[legendUnitStartIndex + index].SetActive(false);
        return index;
    }
}
