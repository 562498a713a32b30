/*
 * Fires one sun bullet per spawn point from its pool when the base timer expires. After each shot,
 * the next wait adds the sun run time to the base cool time.
 */
using UnityEngine;

public class SunGun : UnitWeapon
{
    public void OnEnable()
    {
        InActivate();
        // A speed of 0.25 gives a 4 second base cool time.
        defaultCoolTime = 1 / PlayData.sunStat.defaultAttackSpeed;
        currentCoolTime = defaultCoolTime;
        StartCoroutine("FillShootGuage");
    }

    protected override void Shoot()
    {
        for (int j = 0; j < bulletSpawnTrs.Length; j++)
        {
            for (int i = 0; i < bulletPoolTr.childCount; i++)
            {
                GameObject bullet = bulletPoolTr.GetChild(i).gameObject;
                // A free bullet is taken from the pool's start for each spawn point.
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        // The gauge stays at zero through the added run time, then fills over defaultCoolTime.
        currentCoolTime = defaultCoolTime + PlayData.sunStat.GetRunTime();
    }
}
