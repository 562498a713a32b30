/*
 * Shows a warning for runTime seconds after each activation, then hides it; PlayWarningSound plays
 * the comet warning.
 */
using System.Collections;
using UnityEngine;

public class BossSubPatternWarning : MonoBehaviour
{
    [SerializeField]
    private float runTime;
    
    private WaitForSeconds wait;

    private void Awake()
    {
        // Cached once, so changing runTime after Awake has no effect.
        wait = new WaitForSeconds(runTime);
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(Run));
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
