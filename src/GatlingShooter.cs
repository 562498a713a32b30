/*
 * Fires one bullet per fixed-step cool time while an enabled run lasts, rotating through spawn
 * points 0, 1 and 2. RunShoot drives the start and end animation and disables the object after run
 * time plus end time. Cycle counters reset on every enable, and no gauge coroutine is started
 * here.
 */
using System.Collections;
using UnityEngine;

public class GatlingShooter : UnitWeapon
{
    [SerializeField] Animator animator;
    /// <summary>
    /// Highest spawn index used, so bulletSpawnTrs needs at least three entries.
    /// </summary>
    const int activeIndex = 2;
    int curActiveIndex;

    private WaitForSeconds wait_run;
    private WaitForSeconds wait_end;

    /// <summary>
    /// A value of 1 plays a sound on every shot; a value of 3 would play one every third shot.
    /// </summary>
    const int soundIndex = 1;
    int currentSoundIndex;

    private void Awake()
    {
        // Built once in Awake, so end time is read only on the first creation.
        wait_end = new WaitForSeconds(PlayData.gatlingGunStat.endTime);
    }

    private void OnEnable()
    {
        InActivate();
        defaultCoolTime = 1 / PlayData.gatlingGunStat.defaultAttackSpeed;
        currentCoolTime = defaultCoolTime;
        // Rebuilt on each enable so a changed run time applies to the next run.
        wait_run = new WaitForSeconds(PlayData.gatlingGunStat.GetRunTime());
        currentSoundIndex = 0;
        curActiveIndex = 0;
        animator.SetBool("IsStart", true);
        StartCoroutine("RunShoot");
    }

    IEnumerator RunShoot()
    {
        animator.SetBool("IsEnd", false);
        animator.Play("StartAnim", -1, 0f);
        yield return wait_run;
        animator.SetBool("IsEnd", true);
        animator.SetBool("IsStart", false);
        yield return wait_end;
        // Disabling stops the base FixedUpdate, so no shots fire after the end phase.
        gameObject.SetActive(false);
    }

    protected override void Shoot()
    {
        for (int i = 0; i < bulletPoolTr.childCount; i++)
        {
            GameObject bullet = bulletPoolTr.GetChild(i).gameObject;
            if (bullet.activeInHierarchy) continue;

            bullet.transform.position = bulletSpawnTrs[curActiveIndex].position;
            bullet.SetActive(true);

            currentSoundIndex++;
            if (currentSoundIndex >= soundIndex)
            {
                EsmPlayer.instance.DoGatlingShootSound();
                currentSoundIndex = 0;
            }

            curActiveIndex++;

            // Index goes 0, 1, 2, then back to 0.
            if (curActiveIndex > activeIndex)
            {
                curActiveIndex = 0;
            }
            // Only one bullet per shot, even with several spawn points.
            break;
        }
    }

    protected override void ResetCoolTime()
    {
        currentCoolTime = defaultCoolTime;
    }
}
