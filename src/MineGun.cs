/*
 * On each timer expiry, lays mineCount volleys with one mine per spawn point, then plays one shoot
 * sound. Cool time and mine count are read from the mine stats at enable time.
 */
using UnityEngine;

public class MineGun : UnitWeapon
{
    int mineCount;

    void OnEnable()
    {
        InActivate();
        defaultCoolTime = 1 / PlayData.mineStat.defaultAttackSpeed;
        currentCoolTime = defaultCoolTime;

        // Cached per enable; upgrades apply only after the object is re-enabled.
        mineCount = PlayData.mineStat.GetMineCount();

        StartCoroutine("FillShootGuage");
    }

    protected override void Shoot()
    {
        // With 3 mines and 2 spawn points, up to 6 pooled mines are activated in one shot.
        for (int i = 0; i < mineCount; i++)
        {
            ActivateBullet();
        }

        // Plays once per shot whatever the number of mines or pool space.
        EsmPlayer.instance.DoMineShootSound();
    }

    private void ActivateBullet()
    {
        for (int j = 0; j < bulletSpawnTrs.Length; j++)
        {
            for (int i = 0; i < bulletPoolTr.childCount; i++)
            {
                GameObject bullet = bulletPoolTr.GetChild(i).gameObject;
                // Each activation makes its bullet active, so the next pass picks a different one.
                if (bullet.activeInHierarchy) continue;

                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        currentCoolTime = defaultCoolTime;
    }
}
