/*
 * Keeps each core's level and count, held in PlayData.cores, in step with local storage and the
 * core upgrade cards. Awake keeps one persistent instance and runs Init, which loads each core's
 * saved data through the upgrade command, unlocks and fills its card, then asks the equip, refresh
 * and passive skill managers to rebuild from that data. PlusCore adds collected cores and
 * UpgradeCore spends coins to raise a level. Both write the changed entry back with
 * SaveDataToLocal and SaveDataToUI. A card's upgrade arrow follows IsFull, so it appears once
 * count reaches maxCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoreUpgradeManager : MonoBehaviour
{
    public static CoreUpgradeManager instance = null;

    [SerializeField]
    private CoreUpgradeUIManager coreUpgradeUIManager;

    /// <summary>
    /// Shared command object: LoadData is called once per index in Init, and Upgrade once per
    /// successful UpgradeCore.
    /// </summary>
    readonly CoreUpgradeCommand upgradeCommand = new CoreUpgradeCommand();

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            // A duplicate returns before Init, so the data and card setup runs only for the first
            // instance.
            return;
        }
        DontDestroyOnLoad(gameObject);
        Init();
    }

    public void Init()
    {
        for(int i = 0; i < PlayData.cores.Length; i++)
        {
            upgradeCommand.LoadData(i);
            UnLockCard(i);
            SaveDataToUI(i);

            if (IsFull(i))
            {
                coreUpgradeUIManager.ShowUpgradeArrow(i, true);
            }
        }
        // These calls come after the loop so every core entry is loaded before the dependent
        // managers read it.
        CoreEquipManager.instance.Init();
        PlayerRefreshManager.instance.Refresh();
        PlayerRefreshManager.instance.RefreshUnit();
        PassiveSkillManager.instance.SetAllSupportDataToUI();
    }

    public void UpgradeCore()
    {
        int currentSelectedCardIndex = CoreEquipManager.instance.currentSelectedCardIndex;
        // The price grows linearly with level: with upgradeValue 100 at lv 3 the cost is 500 + 100
        // * 3 = 800 coins.
        int upgradePrice = 500 + PlayData.cores[currentSelectedCardIndex].upgradeValue * PlayData.cores[currentSelectedCardIndex].lv;
        if (!MoneyManager.instance.HasEnoughCoin(upgradePrice))
        {
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            return;
        }
        // The coin check comes first, so a player short of both coins and cores sees the gold
        // message from HasEnoughCoin, not the core animation.
        if (!IsFull(currentSelectedCardIndex))
        {
            EsmPlayer.instance.DoNoUpgradeButtonSound();
            coreUpgradeUIManager.PlayNotEnoughCoreAnim();
            return;
        }

        // Coins are deducted only after both checks pass. PlusFullCoin with a negative amount also
        // saves the money.
        MoneyManager.instance.PlusFullCoin(-upgradePrice);
        upgradeCommand.Upgrade(currentSelectedCardIndex);
        SaveDataToLocal(currentSelectedCardIndex);
        SaveDataToUI(currentSelectedCardIndex);

        // The count is checked again after the upgrade, and the arrow is hidden only if the core
        // no longer qualifies for another upgrade.
        if (!IsFull(currentSelectedCardIndex))
        {
            coreUpgradeUIManager.ShowUpgradeArrow(currentSelectedCardIndex, false);
        }
        PlayerRefreshManager.instance.Refresh();
        PlayerRefreshManager.instance.RefreshUnit();
        PassiveSkillManager.instance.SetAllSupportDataToUI();
        UnitSkillManager.instance.SetAllDataToUI();
        EsmPlayer.instance.DoUpgradeButtonSound();

    }

    public void PlusCore(int coreIndex, int coreCount)
    {
        // A core at level 0 with count 0 has never been obtained, so its first pickup sets level 1
        // before adding the count and calls AutoApply.
        if (IsNewCore(coreIndex))
        {
            PlayData.cores[coreIndex].lv = 1;
            PlayData.cores[coreIndex].count += coreCount;
            PlayData.cores[coreIndex].AutoApply();
        }
        else
        {
            PlayData.cores[coreIndex].count += coreCount;
        }

        if (IsFull(coreIndex))
        {
            coreUpgradeUIManager.ShowUpgradeArrow(coreIndex, true);
        }
        // UnLockCard runs after the count is added, so a new core no longer counts as new here and
        // its lock image is removed.
        UnLockCard(coreIndex);
        SaveDataToLocal(coreIndex);
        SaveDataToUI(coreIndex);
        PassiveSkillManager.instance.SetAllSupportDataToUI();
    }

    public void UnLockCard(int coreIndex)
    {
        if (IsNewCore(coreIndex)) return;
        coreUpgradeUIManager.UnLockImages(coreIndex);
    }

    public bool IsNewCore(int coreIndex)
    {
        // Both fields must be zero. A core at level 0 with some count is not new.
        if (PlayData.cores[coreIndex].lv == 0 && PlayData.cores[coreIndex].count == 0) return true;
        return false;
    }

    public bool IsFull(int coreIndex)
    {
        if (PlayData.cores[coreIndex].count >= PlayData.cores[coreIndex].maxCount) return true;
        return false;
    }

    public void SaveDataToLocal(int coreIndex)
    {
        // The int index is cast to the DataLoader key enums, so their member order must match the
        // order of PlayData.cores.
        DataLoader.Save(((DataLoader.CoreLv)coreIndex).ToString(), PlayData.cores[coreIndex].lv);
        DataLoader.Save(((DataLoader.CoreCount)coreIndex).ToString(), PlayData.cores[coreIndex].count);
    }

    public void SaveDataToUI(int coreIndex)
    {
        coreUpgradeUIManager.SetCount(PlayData.cores[coreIndex].count, PlayData.cores[coreIndex].maxCount, coreIndex);
        coreUpgradeUIManager.SetLvText(coreIndex, PlayData.cores[coreIndex].lv);

        CoreEquipManager.instance.RefreshCardDataToUI(coreIndex);
    }
}
