/*
 * Works out how many unit slots the current stage unlocks, and empties or saves slots in
 * UnitEquipManager.unitSlotList.
 */
using UnityEngine;

public class SlotCommand : MonoBehaviour
{
    public void UnLockSlot ()
    {
        UnitEquipManager.instance.acessibleSlotCount = 0;
        foreach (int item in System.Enum.GetValues (typeof (UnitEquipManager.SlotUnLockLevel)))
        {
            // Thresholds are visited in ascending value order, so counting stops at the first
            // unmet one; with thresholds 1, 5 and 10 and stage 6, the count is 2.
            if (StageManager.instance.GetStage () < item)
            {
                return;
            }
            UnitEquipManager.instance.acessibleSlotCount++;
        }
    }

    public void ClickSlot (int index, Transform unitPoolTr)
    {
        // The slot must hold a unit, because its value is used as a pool child index.
        unitPoolTr.GetChild (UnitEquipManager.instance.unitSlotList[index]).gameObject.SetActive (false);
        UnitEquipManager.instance.unitSlotList[index] = -1;
    }

    public void Reset ()
    {
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            UnitEquipManager.instance.unitSlotList[i] = -1;
            SaveDataToLocal (i);
        }
    }

    public void SaveDataToLocal (int index)
    {
        DataLoader.Save (((DataLoader.UnitSlot)index).ToString (), UnitEquipManager.instance.unitSlotList[index]);
    }
}
