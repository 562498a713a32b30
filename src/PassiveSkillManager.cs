/*
 * Runs three player upgrades as UpgradeCommand objects and keeps one persistent instance. Each
 * command's array index is also its UI slot index. On Awake, each command loads its data and fills
 * its slot. Holding an upgrade button starts a coroutine that upgrades once every 0.1 seconds and
 * refreshes the player and the UI after each step. Releasing the button stops the loop, stores the
 * command's data and saves through SpManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

// passive skill controller
public class PassiveSkillManager : MonoBehaviour
{
    public static PassiveSkillManager instance = null;

    [SerializeField] private PassiveSkillUIManager passiveSkillUIManager;

    /// <summary>
    /// The order fixes the slot meaning: 0 damage, 1 push, 2 attack speed. It matches the D, P and
    /// S labels in PassiveSkillUIManager.
    /// </summary>
    private UpgradeCommand[] playerUpgradeCommand = new UpgradeCommand[3] { new UpgradeDamageCommand(), new UpgradePushCommand(), new UpgradeAttackSpeedCommand() };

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
        for (int i = 0; i < playerUpgradeCommand.Length; i++)
        {
            playerUpgradeCommand[i].LoadData();
            SetDataToUI(i);
            SetSupportDataToUI(i);
        }
    }

    public void OnClickPlayerUpgrade(int index)
    {
        // The coroutine is started by name so that StopCoroutine("DoPlayerUpgrade") can stop it by
        // that name later.
        StartCoroutine("DoPlayerUpgrade", index);
        EsmPlayer.instance.DoUpgradeButtonSound();
    }

    public void OffClickPlayerUpgradeButton(int index)
    {
        // On release, the button sprite goes off and the data is stored and saved before the
        // repeating loop is stopped.
        passiveSkillUIManager.SetPassiveButtonOff(index);

        SetDataToLocal(index);
        SpManager.instance.SaveDataToLocal();
        StopCoroutine("DoPlayerUpgrade");
    }

    IEnumerator DoPlayerUpgrade(int index)
    {
        // A single wait object is reused for every step. Holding the button for one second gives
        // about ten Upgrade calls.
        WaitForSeconds wait = new WaitForSeconds(0.1f);

        passiveSkillUIManager.SetPassiveButtonOn(index);
        // The loop never ends by itself; only the StopCoroutine in OffClickPlayerUpgradeButton
        // stops it.
        while (true)
        {
            playerUpgradeCommand[index].Upgrade();
            PlayerRefreshManager.instance.Refresh();

            SetDataToUI(index);

            yield return wait;
        }
    }

    public void SetDataToLocal(int index)
    {
        playerUpgradeCommand[index].SetData();
    }

    public void SetDataToUI(int index)
    {
        playerUpgradeCommand[index].SetDataToUI(passiveSkillUIManager, index);
    }

    public void SetSupportDataToUI(int index)
    {
        playerUpgradeCommand[index].SetSupportDataToUI(passiveSkillUIManager, index);
    }

    public void Reset()
    {
        for (int i = 0; i < playerUpgradeCommand.Length; i++)
        {
            // Each command is reset, redrawn and stored. Unlike the button release, this path does
            // not call SpManager.SaveDataToLocal.
            playerUpgradeCommand[i].Reset();
            SetDataToUI(i);
            SetDataToLocal(i);
        }
        EsmPlayer.instance.DoSoundClickNormal();
    }

    public void ShowSupportImage(bool value)
    {
        passiveSkillUIManager.ShowSupportImage(value);
    }

    public void SetAllSupportDataToUI()
    {
        // Writes the support text before the stat text, the reverse of the order Init uses.
        for (int i = 0; i < playerUpgradeCommand.Length; i++)
        {
            playerUpgradeCommand[i].SetSupportDataToUI(passiveSkillUIManager, i);
            playerUpgradeCommand[i].SetDataToUI(passiveSkillUIManager, i);
        }
    }
}
