/*
 * Fires the player's bullets on a fixed-step cool time set by the attack-speed stat. The total
 * level sets how many lanes are active, and each shot moves to the next lane and its own pool.
 * Spawn points are spread across x to fit the lane count. Shoot sounds are throttled to at most
 * one per 0.2 second window.
 */
using UnityEngine;

public class PlayerGun : MonoBehaviour
{
    float defaultCoolTime;
    float currentCoolTime;

    int activeCount;
    /// <summary>
    /// Lane used by the latest shot; Shoot advances it before firing.
    /// </summary>
    int currentCount;

    /// <summary>
    /// One pool per lane, indexed the same as bulletSpawnTrs.
    /// </summary>
    [SerializeField] Transform[] bulletPoolTrs = new Transform[3];
    [SerializeField] Transform[] bulletSpawnTrs = new Transform[3];

    const float maxShootSoundTime = 0.2f;
    float currentShootSoundTime;
    /// <summary>
    /// Set by FixedUpdate every 0.2 seconds and cleared by the first shot that plays a sound.
    /// </summary>
    bool isShootSoundTime = true;

    void OnEnable()
    {
        InActivateAllBullet();

        int level = PlayData.playerAttackSpeedStat.GetTotalLv();
        defaultCoolTime = 1 / PlayData.playerAttackSpeedStat.GetTotalStat();
        currentCoolTime = defaultCoolTime;
        // Level 40 gives 1 and level 80 gives 2. Level 105 gives 3, which the check below clamps
        // to 2, so at most three lanes are used.
        activeCount = level / 35;

        if (activeCount > 2)
        {
            activeCount = 2;
        }

        ReLocateSpawnPoints();

        // Starting at 0 makes the first shot use lane 1 when more than one lane is active, since
        // Shoot increments first.
        currentCount = 0;
        isShootSoundTime = true;
    }
    

    void FixedUpdate()
    {
        currentCoolTime -= Time.fixedDeltaTime;
        // The sound window runs on fixed steps independently of shooting.
        currentShootSoundTime += Time.fixedDeltaTime;

        if (currentShootSoundTime >= maxShootSoundTime)
        {
            isShootSoundTime = true;
            currentShootSoundTime = 0f;
        }

        // A fixed step fires at most one shot, even if cool time is shorter than fixedDeltaTime.
        if (currentCoolTime > 0) return;

        Shoot();
        currentCoolTime = defaultCoolTime;
    }

    void Shoot()
    {
        currentCount++;
        // With activeCount 2, lanes go 1, 2, 0, 1; with 0, every shot uses lane 0.
        if (currentCount > activeCount)
        {
            currentCount = 0;
        }

        for (int i = 0; i < bulletPoolTrs[currentCount].childCount; i++)
        {
            GameObject bullet = bulletPoolTrs[currentCount].GetChild(i).gameObject;
            if (bullet.activeInHierarchy) continue;

            bullet.transform.position = bulletSpawnTrs[currentCount].position;
            bullet.SetActive(true);
            // Without the throttle, fast fire would play a sound on every fixed step.
            if (isShootSoundTime)
            {
                EsmPlayer.instance.DoHammerShootSound();
                isShootSoundTime = false;
            }
            break;
        }
    }

    /// <summary>
    /// Only x is changed; assigning a Vector2 to localPosition also sets z to 0.
    /// </summary>
    void ReLocateSpawnPoints()
    {
        if (activeCount == 0)
        {
            bulletSpawnTrs[0].localPosition = new Vector2(0f, bulletSpawnTrs[0].localPosition.y);
        }
        else if (activeCount == 1)
        {
            bulletSpawnTrs[0].localPosition = new Vector2(0.3f, bulletSpawnTrs[0].localPosition.y);
            bulletSpawnTrs[1].localPosition = new Vector2(-0.3f, bulletSpawnTrs[1].localPosition.y);
        }
        else
        {
            // Three lanes sit at 0.3, 0 and -0.3, matching lane indices 0, 1 and 2.
            bulletSpawnTrs[0].localPosition = new Vector2(0.3f, bulletSpawnTrs[0].localPosition.y);
            bulletSpawnTrs[1].localPosition = new Vector2(0f, bulletSpawnTrs[1].localPosition.y);
            bulletSpawnTrs[2].localPosition = new Vector2(-0.3f, bulletSpawnTrs[2].localPosition.y);
        }
    }

    void InActivateAllBullet()
    {
        // All three pools are cleared, including lanes inactive at this level.
        for (int j = 0; j < bulletPoolTrs.Length; j++)
        {
            for (int i = 0; i < bulletPoolTrs[j].childCount; i++)
            {
                if (!bulletPoolTrs[j].GetChild(i).gameObject.activeInHierarchy) continue;

                bulletPoolTrs[j].GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
