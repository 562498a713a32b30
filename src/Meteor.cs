/*
 * Spins a falling meteor at a random rate of up to 360 degrees per second either way and
 * deactivates it once it leaves the band between minPointTr and maxPointTr.
 */
using UnityEngine;

public class Meteor : MonoBehaviour
{
    [SerializeField]
    private float speed;
    
    [SerializeField]
    private Rigidbody2D rb;
    
    [SerializeField]
    private Transform maxPointTr;
    
    [SerializeField]
    private Transform minPointTr;

    float rotSpeed;

    private void OnEnable()
    {
        rb.velocity = Vector2.zero;
        // Velocity is cleared first so a reused meteor starts at rest; a Force-mode push added
        // here acts for one physics step.
        rb.AddForce(new Vector2(0, -speed), ForceMode2D.Force);
        rotSpeed = Random.Range(-360f, 360f);
    }

    private void FixedUpdate()
    {
        if (transform.position.y <= minPointTr.position.y || transform.position.y >= maxPointTr.position.y)
        {
            gameObject.SetActive(false);
        }

        transform.Rotate(Vector3.forward * rotSpeed * Time.fixedDeltaTime);
    }
}
