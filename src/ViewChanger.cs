using UnityEngine;

/// <summary>
/// Switches between the station view and the stage: the ship and the equipped units' weapons work
/// only during a stage, and the spawner runs it.
/// </summary>
public class ViewChanger : MonoBehaviour
{
    public static ViewChanger instance = null;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private GameObject stationView;

    /// <summary>
    /// The ship with PlayerGun and the collider coins fly to.
    /// </summary>
    [SerializeField]
    private GameObject player;

    /// <summary>
    /// The unit pools (equipped and rented units); units stay active in the station, where equip
    /// checks them, so only their weapons are switched.
    /// </summary>
    [SerializeField]
    private Transform[] unitPoolTrs;

    private void Awake()
    {
        instance = this;
        SetUnitWeapons(false);
    }

    public void RunGameStartAnim()
    {
        animator.SetTrigger("GameStart");
        stationView.SetActive(false);
        StartStage();
    }

    public void Fail()
    {
        StopStage();
    }

    public void Retry()
    {
        StartStage();
    }

    public void GoToNextStage()
    {
        StartStage();
    }

    public void RunGoToLobyAnim()
    {
        StopStage();
        animator.SetTrigger("GoToLoby");
        stationView.SetActive(true);
    }

    /// <summary>
    /// Also called by ObstacleSpawner when the stage is cleared.
    /// </summary>
    public void StopStage()
    {
        ObstacleSpawner.instance.StopSpawn();
        player.SetActive(false);
        SetUnitWeapons(false);
    }

    private void StartStage()
    {
        player.SetActive(true);
        SetUnitWeapons(true);
        ObstacleSpawner.instance.StartSpawn();
    }

    private void SetUnitWeapons(bool isOn)
    {
        for (int j = 0; j < unitPoolTrs.Length; j++)
        {
            for (int i = 0; i < unitPoolTrs[j].childCount; i++)
            {
                // The legend units carry no UnitWeapon.
                UnitWeapon weapon = unitPoolTrs[j].GetChild(i).GetComponent<UnitWeapon>();
                if (weapon != null)
                    weapon.enabled = isOn;
            }
        }
    }
}
