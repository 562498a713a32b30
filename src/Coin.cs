using UnityEngine;

/// <summary>
/// Pooled pickup dropped by coin obstacles. It flies to the ship and pays when it touches the
/// ship's collider (tag "Player").
/// </summary>
public abstract class Coin : MonoBehaviour
{
    [SerializeField]
    private Transform playerTr;

    [SerializeField]
    private float speed;

    private void FixedUpdate()
    {
        transform.position = Vector2.Lerp(transform.position, playerTr.position, speed * Time.fixedDeltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player"))
            return;
        EarnMoney();
        gameObject.SetActive(false);
    }

    protected abstract void EarnMoney();
}
