/*
 * Resets its animator and pool on enable, then fires one pooled object per spawn point each time
 * the cool time expires. The first wait is waitTime; later waits add the gatling run and end time.
 */
using UnityEngine;

public class GatlingGun : UnitWeapon
{
    [SerializeField] Animator animator;

    private void OnEnable()
    {
        InActivate();
        animator.SetBool("IsStart", false);
        // Layer -1 with normalized time 0 restarts the NoAnim state from its beginning on enable.
        animator.Play("NoAnim", -1, 0f);
        // waitTime is used as seconds without a reciprocal.
        defaultCoolTime = PlayData.gatlingGunStat.waitTime;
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
                break;
            }
        }
    }

    protected override void ResetCoolTime()
    {
        // The extra run and end time keep the gauge empty while a firing phase and its wind-down
        // play out.
        currentCoolTime = defaultCoolTime + PlayData.gatlingGunStat.GetRunTime() + PlayData.gatlingGunStat.endTime;
    }
}
