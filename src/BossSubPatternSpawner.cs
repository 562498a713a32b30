using System.Collections;
using UnityEngine;

/// <summary>
/// Active during a boss stage: after a random delay one lane's warning runs, then that lane's
/// sub-pattern falls from where the scene placed it. warnings[i] and patterns[i] share lane i.
/// </summary>
public class BossSubPatternSpawner : MonoBehaviour
{
    public static BossSubPatternSpawner instance = null;

    [SerializeField]
    private BossSubPatternWarning[] warnings;

    [SerializeField]
    private BossSubPattern[] patterns;

    [SerializeField]
    private float minShowTime;

    [SerializeField]
    private float maxShowTime;

    private Vector3[] startPos;

    private void Awake()
    {
        instance = this;
        startPos = new Vector3[patterns.Length];
        for (int i = 0; i < patterns.Length; i++)
        {
            startPos[i] = patterns[i].transform.position;
        }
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
            int i = Random.Range(0, patterns.Length);
            if (patterns[i].gameObject.activeSelf)
                continue;
            warnings[i].gameObject.SetActive(true);
            warnings[i].PlayWarningSound();
            while (warnings[i].gameObject.activeSelf)
                yield return null;
            patterns[i].transform.position = startPos[i];
            patterns[i].gameObject.SetActive(true);
        }
    }

    public void NoShowAll()
    {
        for (int i = 0; i < patterns.Length; i++)
        {
            warnings[i].gameObject.SetActive(false);
            patterns[i].gameObject.SetActive(false);
        }
    }
}
