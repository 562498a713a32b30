/*
 * Runs the unit weapon upgrades bought with SP. On Awake each of the 11 commands loads its data
 * and draws its UI. A held button repeats Upgrade on a 0.1 second loop, and releasing it saves the
 * command and the SP. Each step re-enables active units so they read the new stats. Indices match
 * UnitSkillUIManager's arrays.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The unit counterpart of PassiveSkillManager: unit weapon levels bought with SP.
/// </summary>
public class UnitSkillManager : MonoBehaviour
{
    public static UnitSkillManager instance = null;

    [SerializeField] private UnitSkillUIManager unitSkillUIManager;

    /// <summary>
    /// Index i is the unit at child i of the unit pool; the Sun (child 11) has no upgrade.
    /// </summary>
    private UnitUpgradeCommand[] unitUpgradeCommand = new UnitUpgradeCommand[11]
    {
        new NormalGunUpgradeCommand(), new GatlingGunUpgradeCommand(), new RailGunUpgradeCommand(),
        new PusherUpgradeCommand(), new MineUpgradeCommand(), new LaserUpgradeCommand(),
        new FrozenBeamUpgradeCommand(), new EMPUpgradeCommand(), new E_TrapUpgradeCommand(),
        new BombUpgradeCommand(), new BlackHoleUpgradeCommand()
    };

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
        for (int i = 0; i < unitUpgradeCommand.Length; i++)
        {
            unitUpgradeCommand[i].LoadData();
            SetDataToUI(i);
        }
    }

    /// <summary>
    /// Held like the player upgrade buttons: upgrades every 0.1 s until released.
    /// </summary>
    public void OnClickUnitUpgrade(int index)
    {
        // The coroutine is started by its name so that the release handler can stop it by the same
        // name.
        StartCoroutine("DoUnitUpgrade", index);
        EsmPlayer.instance.DoUpgradeButtonSound();
    }

    public void OffClickUnitUpgradeButton(int index)
    {
        unitSkillUIManager.SetUnitButtonOff(index);

        // The command and the SP are saved on release, so every level the loop bought is kept.
        SetDataToLocal(index);
        SpManager.instance.SaveDataToLocal();
        StopCoroutine("DoUnitUpgrade");
    }

    IEnumerator DoUnitUpgrade(int index)
    {
        WaitForSeconds wait = new WaitForSeconds(0.1f);

        unitSkillUIManager.SetUnitButtonOn(index);
        while (true)
        {
            // Upgrade runs before the first wait, so a short tap still buys one level.
            unitUpgradeCommand[index].Upgrade();
            // Active units are switched off and on to read the new level; inactive ones read it
            // when next enabled.
            PlayerRefreshManager.instance.RefreshUnit();

            SetDataToUI(index);

            yield return wait;
        }
    }

    public void SetDataToLocal(int index)
    {
        unitUpgradeCommand[index].SetData();
    }

    public void SetDataToUI(int index)
    {
        unitUpgradeCommand[index].SetDataToUI(unitSkillUIManager, index);
    }

    public void SetAllDataToUI()
    {
        for (int i = 0; i < unitUpgradeCommand.Length; i++)
        {
            SetDataToUI(i);
        }
    }

    public void Reset()
    {
        for (int i = 0; i < unitUpgradeCommand.Length; i++)
        {
            unitUpgradeCommand[i].Reset();
            SetDataToUI(i);
            // Saving after the reset makes the stored data match the reset levels.
            SetDataToLocal(i);
        }
    }
}
