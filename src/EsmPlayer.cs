/*
 * Plays each named sound effect through one shared AudioSource with PlayOneShot, so overlapping
 * effects layer instead of cutting each other off. The single instance survives scene loads, and
 * callers reach it through instance, as CoreEquipManager does for its button and panel sounds.
 */
using UnityEngine;

/// <summary>
/// The sound-effect player: one clip a sound. SoundManager switches this GameObject off to mute it,
/// so the AudioSource must be on it or under it: an inactive one stays silent.
/// </summary>
public class EsmPlayer : MonoBehaviour
{
    /// <summary>
    /// Set by the first EsmPlayer to wake, so a caller that runs before that Awake finds it null.
    /// </summary>
    public static EsmPlayer instance = null;

    /// <summary>
    /// Every clip goes through this one source, so its volume and output settings apply to all
    /// effects.
    /// </summary>
    [SerializeField] private AudioSource audioSource;

    /// <summary>
    /// Twenty clips are set in the inspector, and each one is used by exactly one Do method below.
    /// </summary>
    [SerializeField] private AudioClip clickNormalClip;
    [SerializeField] private AudioClip popUpClip;
    [SerializeField] private AudioClip closePopUpClip;
    [SerializeField] private AudioClip upgradeButtonClip;
    [SerializeField] private AudioClip noUpgradeButtonClip;
    [SerializeField] private AudioClip getMoneyClip;
    [SerializeField] private AudioClip getGoldClip;
    [SerializeField] private AudioClip getCrystalClip;
    [SerializeField] private AudioClip getOtherClip;
    [SerializeField] private AudioClip hammerShootClip;
    [SerializeField] private AudioClip turretShootClip;
    [SerializeField] private AudioClip gatlingShootClip;
    [SerializeField] private AudioClip railGunShootClip;
    [SerializeField] private AudioClip mineShootClip;
    [SerializeField] private AudioClip empShootClip;
    [SerializeField] private AudioClip bomberShootClip;
    [SerializeField] private AudioClip bomberHitClip;
    [SerializeField] private AudioClip brokenObstacleClip;
    [SerializeField] private AudioClip cometWarningClip;
    [SerializeField] private AudioClip bossDeadClip;

    /// <summary>
    /// A later copy destroys its own GameObject and keeps the first as instance; DontDestroyOnLoad
    /// carries the kept one through scene changes.
    /// </summary>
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

    /// <summary>
    /// PlayOneShot starts the clip without stopping clips already playing on this source.
    /// </summary>
    public void DoSoundClickNormal() => audioSource.PlayOneShot(clickNormalClip);
    public void DoPopUpSound() => audioSource.PlayOneShot(popUpClip);
    public void DoClosePopUpSound() => audioSource.PlayOneShot(closePopUpClip);
    public void DoUpgradeButtonSound() => audioSource.PlayOneShot(upgradeButtonClip);
    /// <summary>
    /// Played when an action is refused, as when CoreEquipManager cannot equip a core.
    /// </summary>
    public void DoNoUpgradeButtonSound() => audioSource.PlayOneShot(noUpgradeButtonClip);
    public void DoGetMoneySound() => audioSource.PlayOneShot(getMoneyClip);
    public void DoGetGoldSound() => audioSource.PlayOneShot(getGoldClip);
    public void DoGetCrystalSound() => audioSource.PlayOneShot(getCrystalClip);
    public void DoGetOtherSound() => audioSource.PlayOneShot(getOtherClip);
    public void DoHammerShootSound() => audioSource.PlayOneShot(hammerShootClip);
    public void DoTurretShootSound() => audioSource.PlayOneShot(turretShootClip);
    public void DoGatlingShootSound() => audioSource.PlayOneShot(gatlingShootClip);
    public void DoRailGunShootSound() => audioSource.PlayOneShot(railGunShootClip);
    public void DoMineShootSound() => audioSource.PlayOneShot(mineShootClip);
    public void DoEMPShootSound() => audioSource.PlayOneShot(empShootClip);
    public void DoBomberShootSound() => audioSource.PlayOneShot(bomberShootClip);
    public void DoBomberHitSound() => audioSource.PlayOneShot(bomberHitClip);
    public void DoBrokenObstacleSound() => audioSource.PlayOneShot(brokenObstacleClip);
    public void DoCometWarningSound() => audioSource.PlayOneShot(cometWarningClip);
    public void DoBossDeadSound() => audioSource.PlayOneShot(bossDeadClip);
}
