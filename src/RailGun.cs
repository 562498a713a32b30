/*
 * Each timer expiry sets the shoot animation, fires after a 0.7 second delay and may fire an extra
 * volley 0.5 seconds after the expiry. Every volley shakes the camera once and then places one
 * pooled bullet per spawn point. Cool time is set from the upgraded rail gun attack speed at
 * enable time.
 */
using System.Collections;
using UnityEngine;

public class RailGun : UnitWeapon
{
    [SerializeField] Animator animator;

    private WaitForSeconds wait;
    private WaitForSeconds wait_doubleShoot;
    /// <summary>
    /// Delay between setting the shoot animation and the bullet appearing.
    /// </summary>
    private float delayTime = 0.7f;

    private void Awake()
    {
        // Built once from delayTime, so changing delayTime after Awake has no effect.
        wait = new WaitForSeconds(delayTime);
        wait_doubleShoot = new WaitForSeconds(0.5f);
    }

    private void OnEnable()
    {
        InActivate();
        defaultCoolTime = 1 / PlayData.railGunStat.GetAttackSpeed();
        currentCoolTime = defaultCoolTime;
        StartCoroutine("FillShootGuage");
    }

    IEnumerator Delay()
    {
        // The animation flag stays true for the full delay and is cleared right after firing.
        animator.SetBool("IsShoot", true);
        yield return wait;
        ActivateBullet();
        animator.SetBool("IsShoot", false);
    }

    protected override void Shoot()
    {
        // Both coroutines start together, so a triggered double shot (0.5 s) fires before the
        // delayed main shot (0.7 s).
        StartCoroutine("Delay");
        StartCoroutine("DoDoubleShoot");
    }

    private void DoubleShoot()
    {
        ActivateBullet();
    }

    IEnumerator DoDoubleShoot()
    {
        // With a ratio of 0.3, about three shots in ten get the extra volley.
        if (Random.Range(0f, 1f) < PlayData.railGunStat.supportDoubleShotRatio)
        {
            yield return wait_doubleShoot;
            DoubleShoot();
        }
        yield return null;
    }

    private void ActivateBullet()
    {
        // The shake happens even when no free bullet is found in the pool.
        EZCameraShake.CameraShaker.Instance.ShakeOnce(1.5f, 1.5f, 0.1f, 1.5f);
        for (int j = 0; j < bulletSpawnTrs.Length; j++)
        {
            for (int i = 0; i < bulletPoolTr.childCount; i++)
            {
                GameObject bullet = bulletPoolTr.GetChild(i).gameObject;
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                // Sound plays per spawn point that received a bullet.
                EsmPlayer.instance.DoRailGunShootSound();
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        currentCoolTime = defaultCoolTime;
    }
}
