using UnityEngine;

/// <summary>
/// The ship's bullet. Like RailBullet it collides physically with its push as mass, so only the
/// Collision2D overload acts; damage and push are read on each enable so upgrades apply.
/// </summary>
public class PlayerBullet : UnitBullet
{
    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private float speed;
    private float damage;

    private void OnEnable()
    {
        damage = PlayData.playerDamageStat.GetTotalStat();
        rb.mass = PlayData.playerPushStat.GetTotalStat();
        rb.velocity = Vector2.zero;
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
            collision.gameObject.GetComponent<Obstacle>().DoDamage(damage);
            gameObject.SetActive(false);
        }
        else if (collision.gameObject.CompareTag("Meteor"))
        {
            gameObject.SetActive(false);
        }
    }
}
