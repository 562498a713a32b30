/*
 * Manages which units sit in four equip slots and how many slots are open, handing slot and equip
 * work to SlotCommand and EquipCommand and drawing the results through UnitEquipUIManager.
 * unitSlotList holds one entry per slot: -1 marks an empty slot, and any other value is passed on
 * as the unit shown in that slot. On start it unlocks slots, loads equipped units against the pool
 * and spawn point transforms, then draws every occupied slot.
 */
using UnityEngine;

public class UnitEquipManager : MonoBehaviour
{
    [SerializeField] private UnitEquipUIManager unitEquipUIManager = null;
    [SerializeField] private Transform unitPoolTr = null;
    [SerializeField] private Transform unitSpawnPointsTr = null;

    /// <summary>
    /// The loops in Init and OnClickEquipButton skip -1 entries, so only occupied slots get an
    /// image.
    /// </summary>
    public int[] unitSlotList = new int[4] { -1, -1, -1, -1 };
    public int acessibleSlotCount = 0;

    private SlotCommand slotCommand = new SlotCommand();
    private EquipCommand equipCommand = new EquipCommand();

    public enum SlotUnLockLevel
    {
        Slot1 = 6,
        Slot2 = 26,
        Slot3 = 51,
        Slot4 = 101,
    }

    public static UnitEquipManager instance = null;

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
        // Unlocking runs before the text update so the text shows the count after unlocking.
        slotCommand.UnLockSlot();
        unitEquipUIManager.UnLockUnitSlotText(acessibleSlotCount);
        equipCommand.LoadData(unitPoolTr, unitSpawnPointsTr);

        for (int i = 0; i < unitSlotList.Length; i++)
        {
            if (unitSlotList[i] == -1)
            {
                continue;
            }
            unitEquipUIManager.SetSlotImage(i, unitSlotList[i]);
        }
    }

    public void OnClickSlotButton(int index)
    {
        EsmPlayer.instance.DoSoundClickNormal();
        // Tapping an empty slot only plays the click sound, which runs before this check.
        if (unitSlotList[index] == -1)
        {
            return;
        }
        // An occupied slot is handed to slotCommand together with the unit pool, that one slot is
        // saved, and the slot is then drawn as empty.
        slotCommand.ClickSlot(index, unitPoolTr);
        slotCommand.SaveDataToLocal(index);
        unitEquipUIManager.SetNoSlotImage(index);
    }
    public void OnClickEquipButton(int index)
    {
        // The first equip of index 0 sends one AppsFlyer event; the saved key stops it from being
        // sent again.
        if (index == 0)
        {
            if (!DataLoader.CheckKey(DataLoader.Appsflyer.EquipTurret.ToString()))
            {
                Percent.AppsFlyer.Startup.Instance.SendEventByAppsFlyer("getTurret", "EquipTurret");
                DataLoader.Save(DataLoader.Appsflyer.EquipTurret.ToString(), true);
            }
        }
        equipCommand.Equip(index, unitPoolTr, unitSpawnPointsTr, unitEquipUIManager);
        RentManager.instance.EquipRentUnit();
        unitEquipUIManager.SetUnitEquipButtonOn(index);
        // Redraws every occupied slot after equipping so the images follow unitSlotList as it
        // stands now.
        for (int i = 0; i < unitSlotList.Length; i++)
        {
            if (unitSlotList[i] == -1)
            {
                continue;
            }
            unitEquipUIManager.SetSlotImage(i, unitSlotList[i]);
        }
        EsmPlayer.instance.DoSoundClickNormal();
    }
    public void OffClickEquipButton(int index)
    {
        unitEquipUIManager.SetUnitEquipButtonOff(index);
    }

    public void UnLockUnitSlot()
    {
        slotCommand.UnLockSlot();
        unitEquipUIManager.UnLockUnitSlotText(acessibleSlotCount);
    }

    public void UnLockUnitSlotLive()
    {
        // Compares the open slot count before and after unlocking, so the new-slot panel appears
        // only when a slot actually opened.
        int prevCount = acessibleSlotCount;
        slotCommand.UnLockSlot();
        if (prevCount == acessibleSlotCount)
        {
            return;
        }
        unitEquipUIManager.UnLockUnitSlotText(acessibleSlotCount);
        unitEquipUIManager.ShowNewUnitSlotPanel();
    }

    public void Reset()
    {
        slotCommand.Reset();
        equipCommand.Reset(unitPoolTr);
        // Clears every slot image, whatever the list held before.
        for (int i = 0; i < unitSlotList.Length; i++)
        {
            unitEquipUIManager.SetNoSlotImage(i);
        }
    }

    public void OnClickQuitNewUnitSlotPanel()
    {
        unitEquipUIManager.NoShowNewUnitSlotPanel();
    }
}
