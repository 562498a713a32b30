/*
 * Each time it is enabled, the rail gun bullet reads damage and push from the rail gun stats and
 * launches itself upward. It reacts to solid collisions, not triggers. An obstacle or boss takes
 * damage and the bullet disables; a meteor only disables it.
 */
using UnityEngine;

public class RailBullet : UnitBullet
{
    [SerializeField] private Rigidbody2D rb;
    private float damage;
    private float speed;

    private void OnEnable()
    {
        damage = PlayData.railGunStat.GetDamage();
        speed = PlayData.railGunStat.defaultBulletSpeed;
        rb.mass = PlayData.railGunStat.GetPush();
        // Clearing the velocity first keeps the launch free of any speed left from an earlier use
        // of this object.
        rb.velocity = Vector2.zero;
        // Mass is set to the push stat and the impulse scales by it, so launch speed stays
        // constant while the push grows: speed 10 with mass 3 gives impulse 30 and velocity 10.
        rb.AddRelativeForce(Vector2.up * speed * rb.mass, ForceMode2D.Impulse);

        StartCoroutine("CheckBulletHeight");
    }

    protected void OnDisable()
    {
        StopCoroutine("CheckBulletHeight");
    }

    protected override void DoAction(Collider2D collision)
    {

    }

    protected override void DoAction(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Obstacle") || collision.gameObject.CompareTag("Boss"))
        {
            // Boss-tagged objects must also carry an Obstacle component, since GetComponent is
            // used without a check.
            collision.gameObject.GetComponent<Obstacle>().DoDamage(damage);
            gameObject.SetActive(false);
        }
        else if(collision.gameObject.CompareTag("Meteor"))
        {
            gameObject.SetActive(false);
        }
    }
}
