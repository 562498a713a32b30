/*
 * Fires one bomb per spawn point from the pool each time the base class's cool time runs out. With
 * a chance from the bomb stats, it fires a second volley half a second later. Cool time is set
 * once per enable, and the base gauge coroutine shows its progress.
 */
using System.Collections;
using UnityEngine;

public class Bomber : UnitWeapon
{
    private WaitForSeconds wait_doubleShoot;

    private void Awake()
    {
        wait_doubleShoot = new WaitForSeconds(0.5f);
    }

    void OnEnable()
    {
        InActivate();
        // The reciprocal turns attack speed into seconds, so a speed of 2 gives a 0.5 second cool
        // time.
        defaultCoolTime = 1 / PlayData.bombStat.defaultAttackSpeed;
        currentCoolTime = defaultCoolTime;
        StartCoroutine("FillShootGuage");
    }

    protected override void Shoot()
    {
        ActivateBullet();
        // StartCoroutine with a string looks the method up by name, so renaming DoDoubleShoot
        // breaks this call.
        StartCoroutine("DoDoubleShoot");
    }

    private void DoubleShoot()
    {
        ActivateBullet();
    }

    IEnumerator DoDoubleShoot()
    {
        // A ratio of 0.25 gives a second volley on about one shot in four; a ratio of 0 never
        // does.
        if (Random.Range(0f, 1f) < PlayData.bombStat.GetDoubleShotRatio())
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
            // Takes the first inactive pooled bomb for this spawn point. If all are active, this
            // spawn point fires nothing.
            for (int i = 0; i < bulletPoolTr.childCount; i++)
            {
                GameObject bullet = bulletPoolTr.GetChild(i).gameObject;
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                EsmPlayer.instance.DoBomberShootSound();
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        currentCoolTime = defaultCoolTime;
    }
}
