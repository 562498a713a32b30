/*
 * Fires one bullet per spawn point from its pool when the base timer expires, with a turret sound
 * per bullet. With chance supportDoubleShotRatio, it fires a second volley half a second later.
 * The cool time comes from the upgraded attack speed at enable time.
 */
using System.Collections;
using UnityEngine;

public class NormalUnitGun : UnitWeapon
{
    private WaitForSeconds wait_doubleShoot;

    private void Awake()
    {
        // Cached once so each double shot reuses the same wait object.
        wait_doubleShoot = new WaitForSeconds(0.5f);
    }

    private void OnEnable()
    {
        InActivate();
        // An attack speed of 2 gives a 0.5 second cool time.
        defaultCoolTime = 1 / PlayData.normalGunStat.GetAttackSpeed();
        currentCoolTime = defaultCoolTime;
        StartCoroutine("FillShootGuage");
    }

    protected override void Shoot()
    {
        ActivateBullet();
        // Each shot starts its own coroutine, so a double shot can still land after the next
        // regular shot if cool time is under 0.5 seconds.
        StartCoroutine("DoDoubleShoot");
    }

    private void DoubleShoot()
    {
        ActivateBullet();
    }

    IEnumerator DoDoubleShoot()
    {
        // Random.Range with floats includes both ends, so a ratio of 0 never triggers.
        if (Random.Range(0f, 1f) < PlayData.normalGunStat.supportDoubleShotRatio)
        {
            yield return wait_doubleShoot;
            DoubleShoot();
        }
        yield return null;
    }

    private void ActivateBullet()
    {
        for (int j = 0; j < bulletSpawnTrs.Length; j++)
        {
            for (int i = 0; i < bulletPoolTr.childCount; i++)
            {
                GameObject bullet = bulletPoolTr.GetChild(i).gameObject;
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                // Sound plays once for each spawn point that actually got a bullet.
                EsmPlayer.instance.DoTurretShootSound();
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        currentCoolTime = defaultCoolTime;
    }
}
