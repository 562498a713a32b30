/*
 * Places a warning at the player's x on each activation, lets it ease after the player's x at a
 * fixed height, and hides it after runTime seconds.
 */
using System.Collections;
using UnityEngine;

public class MeteorWarning : MonoBehaviour
{
    [SerializeField]
    private float runTime;
    
    private WaitForSeconds wait;
    
    [SerializeField]
    private Transform playerTr;

    private void Awake()
    {
        wait = new WaitForSeconds(runTime);
    }

    private void OnEnable()
    {
        this.gameObject.transform.position = new Vector2(playerTr.position.x, transform.position.y);
        StartCoroutine(nameof(Run));
    }

    private void LateUpdate()
    {
        // Lerp by deltaTime * 2 closes that share of the gap each frame, about 3% at 60 fps, so
        // the marker trails the player.
        this.gameObject.transform.position = Vector2.Lerp(transform.position,
            new Vector2(playerTr.position.x, transform.position.y), Time.deltaTime * 2.0f);
    }

    private IEnumerator Run()
    {
        yield return wait;
        this.gameObject.SetActive(false);
    }
    
    public void PlayWarningSound() {
        EsmPlayer.instance.DoCometWarningSound();
    }
}
