/*
 * The normal gun bullet takes damage and speed from the normal gun stats each time it is enabled
 * and launches upward. It handles trigger contacts only. Obstacles and bosses take damage, meteors
 * only stop it, and every hit shows a pooled effect before the bullet disables.
 */
using UnityEngine;

public class UnitNormalBullet : UnitBullet
{
    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private Transform hitEffectPoolTr;
    private float damage;
    private float bulletSpeed;

    private void OnEnable()
    {
        damage =PlayData.normalGunStat.GetDamage();
        bulletSpeed = PlayData.normalGunStat.defaultBulletSpeed;
        rb.velocity = Vector2.zero;
        // With mass untouched, the impulse gives a velocity of bulletSpeed divided by the
        // rigidbody's mass.
        rb.AddRelativeForce(Vector2.up * bulletSpeed, ForceMode2D.Impulse);

        StartCoroutine("CheckBulletHeight");
    }

    protected void OnDisable()
    {
        // This stops every coroutine on the bullet, not just the bounds check.
        StopAllCoroutines();
    }

    protected override void DoAction(Collider2D collision)
    {
        if (collision.CompareTag("Obstacle") || collision.gameObject.CompareTag("Boss"))
        {
            // Boss-tagged colliders need an Obstacle component too, because GetComponent's result
            // is used without a check.
            collision.GetComponent<Obstacle>().DoDamage(damage);
            ShowHitEffect();
            gameObject.SetActive(false);
        }
        else if (collision.gameObject.CompareTag("Meteor"))
        {
            ShowHitEffect();
            gameObject.SetActive(false);
        }
    }

    protected override void DoAction(Collision2D collision)
    {

    }

    private void ShowHitEffect()
    {
        // Effects are borrowed from the first inactive child under the pool; if every child is
        // active, the hit shows nothing.
        for (int i = 0; i < hitEffectPoolTr.childCount; i++)
        {
            if (!hitEffectPoolTr.GetChild(i).gameObject.activeInHierarchy)
            {
                hitEffectPoolTr.GetChild(i).gameObject.transform.position = transform.position;
                hitEffectPoolTr.GetChild(i).gameObject.SetActive(true);
                break;
            }
        }
    }
}
