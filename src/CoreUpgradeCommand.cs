/*
 * Restores each core's level and collected count from storage, and upgrades a core by spending
 * collected copies. The number of copies needed for the next level, maxCount, is derived from the
 * level. A core's effects are taken off before an upgrade and put back after it.
 */
using UnityEngine;
public class CoreUpgradeCommand
{
    public void LoadData (int index)
    {
        if (DataLoader.CheckKey (((DataLoader.CoreLv)index).ToString ()))
        {
            PlayData.cores[index].lv = DataLoader.LoadToInt (((DataLoader.CoreLv)index).ToString ());
        }
        else
        {
            // A missing level or count key stops here, leaving the in-memory values and applying
            // nothing.
            return;
        }
        if (DataLoader.CheckKey (((DataLoader.CoreCount)index).ToString ()))
        {
            PlayData.cores[index].count = DataLoader.LoadToInt (((DataLoader.CoreCount)index).ToString ());
        }
        else
        {
            return;
        }

        if (PlayData.cores[index].lv == 0 && PlayData.cores[index].count == 0)
        {
            return;
        }
        // For example, lv 3 gives 1 + (int)4.5 = 5, and lv 0 gives 1.
        PlayData.cores[index].maxCount = 1 + (int)(PlayData.cores[index].lv * 1.5f);
        PlayData.cores[index].AutoApply ();
        PlayData.cores[index].RefreshInfo ();
    }

    public void Upgrade (int index)
    {
        bool isEquipedAlready = false;
        if (PlayData.cores[index].count < PlayData.cores[index].maxCount)
        {
            return;
        }

        for (int i = 0; i < CoreEquipManager.instance.coreSlotList.Length; i++)
        {
            if (CoreEquipManager.instance.coreSlotList[i] == -1)
            {
                continue;
            }
            else if (CoreEquipManager.instance.coreSlotList[i] == index)
            {
                isEquipedAlready = true;
                break;
            }
        }
        if (isEquipedAlready)
        {
            PlayData.cores[index].DisApply ();
        }

        PlayData.cores[index].DisAutoApply ();
        PlayData.cores[index].lv++;
        // Leftover copies carry over: lv 1 with count 3 and maxCount 2 becomes lv 2, count 1,
        // maxCount 1 + (int)3.0 = 4.
        PlayData.cores[index].count -= PlayData.cores[index].maxCount;
        PlayData.cores[index].maxCount = 1 + (int)(PlayData.cores[index].lv * 1.5f);

        if (isEquipedAlready)
        {
            PlayData.cores[index].Apply ();
        }
        PlayData.cores[index].AutoApply ();
    }
}
