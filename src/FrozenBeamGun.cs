/*
 * Fires one frozen beam per spawn point from its pool whenever the base timer expires. Each later
 * cycle also waits out the beam's run and end time on top of the base cool time.
 */
using UnityEngine;

public class FrozenBeamGun : UnitWeapon
{
    void OnEnable()
    {
        InActivate();
        // A speed of 4 gives a 0.25 second base cool time.
        defaultCoolTime = 1 / PlayData.frozenBeamStat.defaultAttackSpeed;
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
                // Active bullets are skipped, so a beam still running is never moved to a new
                // spawn point.
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        // For example, a base of 1 with run 3 and end 1 resets to 5, and the gauge stays at zero
        // for the first 4 seconds.
        currentCoolTime = defaultCoolTime + PlayData.frozenBeamStat.GetRunTime() + PlayData.frozenBeamStat.endTime;
    }
}
