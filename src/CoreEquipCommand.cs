/*
 * Keeps the core equip slots in step with saved data and with each core's applied effects. The
 * slots are a shared array of core indexes, with -1 for empty. LoadData restores the slots from
 * storage and applies each stored core. Equip puts a core in the first free usable slot, applies
 * it and saves. Release removes the core's effects, empties its slot and saves -1.
 */
using UnityEngine;
public class CoreEquipCommand
{
    public void LoadData ()
    {
        for (int i = 0; i < CoreEquipManager.instance.coreSlotList.Length; i++)
        {
            if (DataLoader.CheckKey (((DataLoader.CoreSlot)i).ToString ()))
            {
                // The saved value is an index into PlayData.cores; a stored -1 keeps the slot
                // empty and applies nothing.
                CoreEquipManager.instance.coreSlotList[i] = DataLoader.LoadToInt (((DataLoader.CoreSlot)i).ToString ());
                if (CoreEquipManager.instance.coreSlotList[i] != -1)
                {
                    PlayData.cores[CoreEquipManager.instance.coreSlotList[i]].Apply ();
                }
            }
        }
    }

    public int Equip (int invenIndex)
    {
        int result = -1;
        // Only the first GetCoreSlotCount slots are searched, so slots past that count are never
        // filled here; result stays -1 when none of them is free.
        for (int i = 0; i < AircraftEquipManager.instance.GetCoreSlotCount (); i++)
        {
            // A slot already holding this core ends the search; the empty-slot check below keeps
            // one core from being applied twice, whichever slot holds it.
            if (CoreEquipManager.instance.coreSlotList[i] == invenIndex)
            {
                break;
            }
            else if (CoreEquipManager.instance.coreSlotList[i] == -1 && System.Array.IndexOf (CoreEquipManager.instance.coreSlotList, invenIndex) == -1)
            {
                CoreEquipManager.instance.coreSlotList[i] = invenIndex;
                PlayData.cores[CoreEquipManager.instance.coreSlotList[i]].Apply ();
                result = i;
                break;
            }
        }
        if (result != -1)
        {
            DataLoader.Save (((DataLoader.CoreSlot)result).ToString (), invenIndex);
        }

        return result;
    }

    public void Release (int slotIndex)
    {
        if (CoreEquipManager.instance.coreSlotList[slotIndex] == -1)
        {
            return;
        }
        PlayData.cores[CoreEquipManager.instance.coreSlotList[slotIndex]].DisApply ();
        CoreEquipManager.instance.coreSlotList[slotIndex] = -1;
        DataLoader.Save (((DataLoader.CoreSlot)slotIndex).ToString (), -1);
    }
}
