/*
 * Places units on the field from a pool in which each child of unitPoolTr is one unit.
 * UnitEquipManager.unitSlotList maps each slot to a pool child index, with -1 meaning empty. Slot
 * i puts its unit at child i of unitSpawnPointsTr. LoadData and Equip activate units, record them
 * in slots, save, then reposition every equipped unit. Reset clears everything without saving.
 */
using UnityEngine;

public class EquipCommand : MonoBehaviour
{
    public void LoadData (Transform unitPoolTr, Transform unitSpawnPointsTr)
    {
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            if (DataLoader.CheckKey (((DataLoader.UnitSlot)i).ToString ()))
            {
                // Without a saved key the slot keeps its current value, which is then used as it
                // is.
                UnitEquipManager.instance.unitSlotList[i] = DataLoader.LoadToInt (((DataLoader.UnitSlot)i).ToString ());
            }
            if (UnitEquipManager.instance.unitSlotList[i] == -1)
            {
                continue;
            }
            unitPoolTr.GetChild (UnitEquipManager.instance.unitSlotList[i]).gameObject.SetActive (true);
        }
        SetUnitPosition (unitPoolTr, unitSpawnPointsTr);
    }

    public void Equip (int index, Transform unitPoolTr, Transform unitSpawnPointsTr, UnitEquipUIManager unitEquipUIManager)
    {
        // The limit is acessibleSlotCount, not the array length, so only the unlocked number of
        // units can be placed.
        if (GetActivateUnitCount () >= UnitEquipManager.instance.acessibleSlotCount)
        {
            unitEquipUIManager.ShowSlotFullTextAnim ();
            return;
        }
        // An active pool child means the unit already sits in a slot.
        if (unitPoolTr.GetChild (index).gameObject.activeInHierarchy)
        {
            unitEquipUIManager.ShowEquippedAlreadyTextAnim ();
            return;
        }

        unitPoolTr.GetChild (index).gameObject.SetActive (true);

        int slotIndex = SetActivateUnitNum (index);
        if (slotIndex != -1)
        {
            // Saving happens only when a free slot was found.
            DataLoader.Save (((DataLoader.UnitSlot)slotIndex).ToString (), index);
        }
        SetUnitPosition (unitPoolTr, unitSpawnPointsTr);
    }

    int GetActivateUnitCount ()
    {
        int count = 0;
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            if (UnitEquipManager.instance.unitSlotList[i] == -1)
            {
                continue;
            }
            count++;
        }
        return count;
    }

    /// <summary>
    /// Writes the unit into the first empty slot and returns that slot, or returns -1 when every
    /// slot is filled.
    /// </summary>
    int SetActivateUnitNum (int index)
    {
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            if (UnitEquipManager.instance.unitSlotList[i] != -1)
            {
                continue;
            }
            UnitEquipManager.instance.unitSlotList[i] = index;
            return i;
        }
        return -1;
    }

    void SetUnitPosition (Transform unitPoolTr, Transform unitSpawnPointsTr)
    {
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            if (UnitEquipManager.instance.unitSlotList[i] == -1)
            {
                continue;
            }
            unitPoolTr.GetChild (UnitEquipManager.instance.unitSlotList[i]).position = unitSpawnPointsTr.GetChild (i).position;
        }
    }

    /// <summary>
    /// Only memory is cleared; stored slot keys stay until SlotCommand.Reset or SaveDataToLocal
    /// writes them.
    /// </summary>
    public void Reset (Transform unitPoolTr)
    {
        for (int i = 0; i < unitPoolTr.childCount; i++)
        {
            unitPoolTr.GetChild (i).gameObject.SetActive (false);
        }
        for (int i = 0; i < UnitEquipManager.instance.unitSlotList.Length; i++)
        {
            UnitEquipManager.instance.unitSlotList[i] = -1;
        }
    }
}
