/*
 * Each time it is enabled, the gatling bullet reads damage from the gatling stats, so stat changes
 * apply from the next shot. It reacts only to trigger contacts. An obstacle or boss takes damage;
 * a meteor takes none. Both cases show a pooled hit effect and disable the bullet.
 */
using UnityEngine;

public class UnitGatlingBullet : UnitBullet
{
    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private Transform hitEffectPoolTr;
    private float damage;
    private float speed;

    private void OnEnable()
    {
        damage = PlayData.gatlingGunStat.GetDamage();
        speed = PlayData.gatlingGunStat.defaultBulletSpeed;
        rb.velocity = Vector2.zero;
        // Mass is left as configured here, so the velocity gained is speed divided by the
        // rigidbody's mass.
        rb.AddRelativeForce(Vector2.up * speed, ForceMode2D.Impulse);

        StartCoroutine("CheckBulletHeight");
    }

    protected void OnDisable()
    {
        StopCoroutine("CheckBulletHeight");
    }

    protected override void DoAction(Collider2D collision)
    {
        if (collision.CompareTag("Obstacle") || collision.gameObject.CompareTag("Boss")) 
        {
            // Boss-tagged colliders must carry an Obstacle component as well, since the result of
            // GetComponent is used directly.
            collision.GetComponent<Obstacle>().DoDamage(damage);
            ShowHitEffect();
            gameObject.SetActive(false);
        }
        else if(collision.gameObject.CompareTag("Meteor"))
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
        // The pool's first inactive child is reused. If every child is active, no effect is shown
        // for this hit.
        for (int i = 0; i < hitEffectPoolTr.childCount; i++)
        {
            if (!hitEffectPoolTr.GetChild(i).gameObject.activeInHierarchy)
            {
                // The effect is moved to the bullet before activation, so it appears where the hit
                // happened.
                hitEffectPoolTr.GetChild(i).gameObject.transform.position = transform.position;
                hitEffectPoolTr.GetChild(i).gameObject.SetActive(true);
                break;
            }
        }
    }
}
