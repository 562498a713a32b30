/*
 * Moves a decoration down at a fixed speed each physics step, and once it reaches the finish
 * marker's height it returns to the start and deactivates itself.
 */
using UnityEngine;

public class BgDecoMover : MonoBehaviour
{
    [SerializeField] float speed;
    [SerializeField] Transform startPosTr;
    [SerializeField] Transform finishPosTr;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = startPosTr.position;
    }

    void FixedUpdate()
    {
        transform.position = new Vector2(transform.position.x, transform.position.y - speed * Time.fixedDeltaTime);

        if (transform.position.y <= finishPosTr.position.y)
        {
            // Resetting here matters because Start runs only once, not on each re-enable.
            transform.position = startPosTr.position;
            gameObject.SetActive(false);
        }
    }
}
