/*
 * Base class for bullets that passes Unity's 2D trigger and collision callbacks to two abstract
 * DoAction overloads. Each subclass handles the contact its collider produces and leaves the other
 * overload empty. Subclasses start CheckBulletHeight, which disables the bullet once it leaves a
 * box set by two transforms.
 */
using System.Collections;
using UnityEngine;

public abstract class UnitBullet : MonoBehaviour
{
    [SerializeField] protected Transform maxHeightTr;
    [SerializeField] protected Transform minHeightTr;

    protected IEnumerator CheckBulletHeight() 
    {
        // One wait object is reused, so the bounds are checked once per physics step.
        WaitForFixedUpdate wait = new WaitForFixedUpdate();

        // The x range mirrors maxHeightTr around zero: max x 3 keeps the bullet between -3 and 3,
        // with y between the min and max transforms.
        while (transform.position.y < maxHeightTr.position.y 
            && transform.position.y > minHeightTr.position.y
            && transform.position.x < maxHeightTr.position.x
            && transform.position.x > -maxHeightTr.position.x) 
        {
            yield return wait;
        }

        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        DoAction(collision);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        DoAction(collision);
    }

    protected abstract void DoAction(Collider2D collision);

    protected abstract void DoAction(Collision2D collision);
}
