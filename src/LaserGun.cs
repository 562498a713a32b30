/*
 * Fires one laser per spawn point from its pool on each base timer expiry. Each later cycle is
 * extended by the laser's default run and end time.
 */
using UnityEngine;

public class LaserGun : UnitWeapon
{
    public void OnEnable()
    {
        InActivate();
        // Used directly as seconds, with no reciprocal.
        defaultCoolTime = PlayData.laserStat.GetAttackSpeed();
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
                // If every pooled laser is active, that spawn point fires nothing.
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        // Run time here is defaultRunTime, not an upgraded getter value.
        currentCoolTime = defaultCoolTime + PlayData.laserStat.defaultRunTime + PlayData.laserStat.endTime;
    }
}
