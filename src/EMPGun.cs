/*
 * Fires one EMP bullet per spawn point from its pool when the base timer expires. After each shot,
 * the next cool time is the attack-speed value plus the EMP run time.
 */
using UnityEngine;

public class EMPGun : UnitWeapon
{
    void OnEnable()
    {
        InActivate();
        // Unlike the reciprocal used by most weapons, this value goes straight in as seconds.
        defaultCoolTime = PlayData.empStat.GetAttackSpeed();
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
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                EsmPlayer.instance.DoEMPShootSound();
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        // The added run time holds the gauge at zero until currentCoolTime drops back below
        // defaultCoolTime.
        currentCoolTime = defaultCoolTime + PlayData.empStat.runTime;
    }
}
