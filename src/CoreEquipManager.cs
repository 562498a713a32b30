using UnityEngine;

/// <summary>
/// The five core slots of the equipped aircraft and the selected core card. Init is called by
/// CoreUpgradeManager once the cores are loaded, so Awake only sets the instance.
/// </summary>
public class CoreEquipManager : MonoBehaviour
{
    public static CoreEquipManager instance = null;

    [SerializeField] private CoreEquipUIManager coreEquipUIManager;

    /// <summary>
    /// -1 marks an empty slot; any other value is an index into PlayData.cores.
    /// </summary>
    public int[] coreSlotList = new int[5] { -1, -1, -1, -1, -1 };
    public int currentSelectedCardIndex;

    private CoreEquipCommand equipCommand = new CoreEquipCommand();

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
    }

    public void Init()
    {
        equipCommand.LoadData();
        for (int i = 0; i < coreSlotList.Length; i++)
        {
            SetSlotToUI(i);
        }
    }

    /// <summary>
    /// Releases the cores in slots the newly equipped aircraft does not have.
    /// </summary>
    public void CheckSlot(int slotCount)
    {
        for (int i = slotCount; i < coreSlotList.Length; i++)
        {
            equipCommand.Release(i);
            SetSlotToUI(i);
        }
        RefreshStats();
    }

    public void RefreshCardDataToUI(int coreIndex)
    {
        if (coreIndex != currentSelectedCardIndex)
        {
            return;
        }
        coreEquipUIManager.SetCardPanel(coreIndex);
    }

    /// <summary>
    /// A card still locked (core never obtained) does nothing, as its lock image covers it.
    /// </summary>
    public void OnClickCoreCard(int index)
    {
        if (CoreUpgradeManager.instance.IsNewCore(index))
        {
            return;
        }
        currentSelectedCardIndex = index;
        coreEquipUIManager.SetCardPanel(index);
        coreEquipUIManager.OpenCardPanel();
        EsmPlayer.instance.DoPopUpSound();
    }

    public void OnClickEquipButton()
    {
        int slotIndex = equipCommand.Equip(currentSelectedCardIndex);
        if (slotIndex == -1)
        {
            coreEquipUIManager.PlayTextAnim(System.Array.IndexOf(coreSlotList, currentSelectedCardIndex) == -1 ? "Slot is full" : "Equipped already");
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            return;
        }
        SetSlotToUI(slotIndex);
        RefreshStats();
        coreEquipUIManager.CloseCardPanel();
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickSlotButton(int slotIndex)
    {
        equipCommand.Release(slotIndex);
        SetSlotToUI(slotIndex);
        RefreshStats();
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void OnClickQuitPanel()
    {
        coreEquipUIManager.CloseCardPanel();
        EsmPlayer.instance.DoClosePopUpSound();
    }

    private void SetSlotToUI(int slotIndex)
    {
        if (coreSlotList[slotIndex] == -1)
        {
            coreEquipUIManager.SetNoSlotImage(slotIndex);
        }
        else
        {
            coreEquipUIManager.SetSlotImage(slotIndex, coreSlotList[slotIndex]);
        }
    }

    private void RefreshStats()
    {
        PlayerRefreshManager.instance.Refresh();
        PlayerRefreshManager.instance.RefreshUnit();
        PassiveSkillManager.instance.SetAllSupportDataToUI();
        UnitSkillManager.instance.SetAllDataToUI();
    }
}
