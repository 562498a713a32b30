/*
 * Base for pooled weapons: each fixed step counts the cool time down, and at zero the subclass
 * fires and sets its next cool time. Subclasses start FillShootGuage to scale a gauge transform by
 * progress through defaultCoolTime.
 */
using System.Collections;
using UnityEngine;

public abstract class UnitWeapon : MonoBehaviour
{
    [SerializeField] protected Transform shootGaugeTr;
    [SerializeField] protected Transform bulletPoolTr;
    [SerializeField] protected Transform[] bulletSpawnTrs;

    protected float defaultCoolTime;
    protected float currentCoolTime;

    protected void FixedUpdate()
    {
        currentCoolTime -= Time.fixedDeltaTime;
        // A subclass that fires in a coroutine still gets its cool time reset on this same step.
        if(currentCoolTime <= 0f)
        {
            Shoot();
            ResetCoolTime();
        }
    }

    protected void InActivate()
    {
        // Returns every pooled bullet to inactive so a re-enabled weapon starts with a full pool.
        for(int i = 0; i < bulletPoolTr.childCount; i++)
        {
            if (!bulletPoolTr.GetChild(i).gameObject.activeInHierarchy) continue;

            bulletPoolTr.GetChild(i).gameObject.SetActive(false);
        }
    }

    protected IEnumerator FillShootGuage()
    {
        WaitForFixedUpdate wait = new WaitForFixedUpdate();
        while (true)
        {
            yield return wait;
            // Clamped because resets adding run or end time lift currentCoolTime above
            // defaultCoolTime. With a default of 2 and a reset to 6, the gauge stays empty for 4
            // seconds, then fills over the last 2.
            float xValue = (defaultCoolTime - currentCoolTime) / defaultCoolTime;
            if (xValue < 0f) xValue = 0f;
            shootGaugeTr.localScale = new Vector2(xValue, shootGaugeTr.localScale.y);
        }
    }

    protected abstract void ResetCoolTime();
    protected abstract void Shoot();
}
