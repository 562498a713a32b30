using System.Collections;
using UnityEngine;

/// <summary>
/// Active during a stage: after a random delay the warning follows the ship for its run time,
/// then the meteor falls from its start height at the warning's x.
/// </summary>
public class MeteorSpawner : MonoBehaviour
{
    public static MeteorSpawner instance = null;

    [SerializeField]
    private MeteorWarning warning;

    [SerializeField]
    private Meteor meteor;

    [SerializeField]
    private float minShowTime;

    [SerializeField]
    private float maxShowTime;

    private Vector3 meteorStartPos;

    private void Awake()
    {
        instance = this;
        meteorStartPos = meteor.transform.position;
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(Run));
    }

    private IEnumerator Run()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(minShowTime, maxShowTime));
            if (meteor.gameObject.activeSelf)
                continue;
            warning.gameObject.SetActive(true);
            warning.PlayWarningSound();
            while (warning.gameObject.activeSelf)
                yield return null;
            meteor.transform.position = new Vector2(warning.transform.position.x, meteorStartPos.y);
            meteor.gameObject.SetActive(true);
        }
    }

    public void NoShowAll()
    {
        warning.gameObject.SetActive(false);
        meteor.gameObject.SetActive(false);
    }
}
