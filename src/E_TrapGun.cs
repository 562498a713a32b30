/*
 * Places one trap per spawn point from its pool on each timer expiry and hides the two side
 * objects when a trap is placed. The next wait adds run and end time to the base cool time.
 */
using UnityEngine;

public class E_TrapGun : UnitWeapon
{

    [SerializeField] GameObject leftSide;
    [SerializeField] GameObject rightSide;


    public void OnEnable()
    {
        // The reciprocal gives seconds per shot, so a speed of 0.5 waits 2 seconds.
        defaultCoolTime = 1 / PlayData.e_TrapStat.defaultAttackSpeed;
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
                // The side objects are hidden only when a free pooled trap exists, once per spawn
                // point that gets one.
                leftSide.SetActive(false);
                rightSide.SetActive(false);
                bullet.transform.position = bulletSpawnTrs[j].position;
                bullet.SetActive(true);
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        // The gauge stays empty through the run and end time before refilling over
        // defaultCoolTime.
        currentCoolTime = defaultCoolTime + PlayData.e_TrapStat.GetRunTime() + PlayData.e_TrapStat.endTime;
    }
}
