/*
 * Launches an obstacle along y with an impulse while gravity is off, turns gravity on once it
 * falls to os.rigidLineTr, and deactivates it below os.minHeightTr; two coroutines check these
 * each physics step.
 */
using System.Collections;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class LastObstacle : MonoBehaviour
{
    [SerializeField]
    Rigidbody2D rb;
    
    [SerializeField]
    private ObstacleScriptable os;
    
    Vector2 firstLocalPos;

    void OnEnable()
    {
        rb.gravityScale = 0.0f;
        firstLocalPos = transform.localPosition;
        rb.velocity = Vector2.zero;
        rb.AddForce(new Vector2(0, os.defaultVelocity * rb.mass), ForceMode2D.Impulse);
        StartCoroutine(nameof(CheckPosition));
        StartCoroutine(nameof(CheckGravity));
    }

    private void OnDisable()
    {
        // Puts the obstacle back at the local position OnEnable recorded, ready for the next
        // activation.
        transform.localPosition = firstLocalPos;
    }

    private IEnumerator CheckPosition()
    {
        var wait = new WaitForFixedUpdate();
        while (true)
        {
            if (this.transform.position.y <= os.minHeightTr.position.y)
            {
                this.gameObject.SetActive(false);
                break;
            }
            yield return wait;
        }
    }

    private IEnumerator CheckGravity()
    {
        var wait = new WaitForFixedUpdate();
        while (true)
        {
            if (this.transform.position.y > os.rigidLineTr.position.y)
            {
                yield return wait;
                continue;
            }
            // Reached once the object is at or below the line; gravity then stays on until
            // OnEnable resets it.
            rb.gravityScale = 1.0f;
            break;
        }
    }
}
