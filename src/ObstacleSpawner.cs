using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a stage: fullWave waves of pooled obstacles every waveTime seconds, LastObstacle trailing
/// the last one, or the boss on every tenth stage. An obstacle at its os.minHeightTr fails the
/// stage; all waves spent and nothing left alive (obstacles, LastObstacle, boss, coins) clears it.
/// </summary>
public class ObstacleSpawner : MonoBehaviour
{
    public static ObstacleSpawner instance = null;

    /// <summary>
    /// Set when a stage is failed or left, so the next start clears what it left behind.
    /// </summary>
    public bool isRetry;

    /// <summary>
    /// One pool per physical size; each wave puts an obstacle of a random size on every spawn point.
    /// </summary>
    [SerializeField]
    private Transform[] obstaclePoolTrs;

    [SerializeField]
    private Transform[] spawnPointTrs;

    [SerializeField]
    private Transform coinPoolTr;

    [SerializeField]
    private LastObstacle lastObstacle;

    [SerializeField]
    private BossObstacle bossObstacle;

    [SerializeField]
    private Transform bossSpawnTr;

    [SerializeField]
    private MeteorSpawner meteorSpawner;

    [SerializeField]
    private BossSubPatternSpawner bossSubPatternSpawner;

    [SerializeField]
    private int fullWave;

    [SerializeField]
    private float waveTime;

    private bool isRunning;
    private bool isAllSpawned;

    private void Awake()
    {
        instance = this;
    }

    public void StartSpawn()
    {
        if (isRetry)
        {
            ClearField();
            isRetry = false;
        }
        isRunning = true;
        isAllSpawned = false;
        meteorSpawner.gameObject.SetActive(true);
        if (StageManager.instance.GetStage() % 10 == 0)
        {
            // The boss fills the gauge and playRatio itself.
            bossSubPatternSpawner.gameObject.SetActive(true);
            bossObstacle.transform.position = bossSpawnTr.position;
            bossObstacle.gameObject.SetActive(true);
            isAllSpawned = true;
            return;
        }
        StopCoroutine(nameof(RunWaves));
        StartCoroutine(nameof(RunWaves));
    }

    public void StopSpawn()
    {
        isRunning = false;
        StopCoroutine(nameof(RunWaves));
        meteorSpawner.NoShowAll();
        meteorSpawner.gameObject.SetActive(false);
        bossSubPatternSpawner.NoShowAll();
        bossSubPatternSpawner.gameObject.SetActive(false);
    }

    private IEnumerator RunWaves()
    {
        var wait = new WaitForSeconds(waveTime);
        for (int wave = 0; wave < fullWave; wave++)
        {
            if (wave > 0)
                yield return wait;
            StageManager.instance.FillStageGuage(wave, fullWave);
            GameManager.instance.playRatio = (float)wave / fullWave;
            SpawnWave();
        }
        lastObstacle.gameObject.SetActive(true);
        isAllSpawned = true;
    }

    private void SpawnWave()
    {
        for (int i = 0; i < spawnPointTrs.Length; i++)
        {
            Transform poolTr = obstaclePoolTrs[Random.Range(0, obstaclePoolTrs.Length)];
            // Uses the first inactive obstacle. If the pool is exhausted, this point stays empty.
            for (int j = 0; j < poolTr.childCount; j++)
            {
                if (poolTr.GetChild(j).gameObject.activeInHierarchy)
                    continue;
                poolTr.GetChild(j).position = spawnPointTrs[i].position;
                poolTr.GetChild(j).gameObject.SetActive(true);
                break;
            }
        }
    }

    private void FixedUpdate()
    {
        if (!isRunning)
            return;
        bool isAlive = lastObstacle.gameObject.activeSelf;
        for (int j = 0; j < obstaclePoolTrs.Length; j++)
        {
            for (int i = 0; i < obstaclePoolTrs[j].childCount; i++)
            {
                if (!obstaclePoolTrs[j].GetChild(i).gameObject.activeInHierarchy)
                    continue;
                isAlive = true;
                if (IsThrough(obstaclePoolTrs[j].GetChild(i).GetComponent<Obstacle>()))
                    return;
            }
        }
        if (bossObstacle.gameObject.activeSelf)
        {
            isAlive = true;
            if (IsThrough(bossObstacle))
                return;
        }
        for (int i = 0; i < coinPoolTr.childCount; i++)
        {
            if (coinPoolTr.GetChild(i).gameObject.activeInHierarchy)
                isAlive = true;
        }
        if (!isAllSpawned || isAlive)
            return;
        StageManager.instance.FillStageGuage(fullWave, fullWave);
        GameManager.instance.playRatio = 1;
        ViewChanger.instance.StopStage();
        GameManager.instance.Success();
    }

    /// <summary>
    /// Fails the stage once: StopSpawn, reached through GameManager.Fail, ends these checks.
    /// </summary>
    private bool IsThrough(Obstacle obstacle)
    {
        if (obstacle.transform.position.y > obstacle.os.minHeightTr.position.y)
            return false;
        isRunning = false;
        GameManager.instance.Fail();
        return true;
    }

    private void ClearField()
    {
        for (int j = 0; j < obstaclePoolTrs.Length; j++)
        {
            for (int i = 0; i < obstaclePoolTrs[j].childCount; i++)
            {
                obstaclePoolTrs[j].GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < coinPoolTr.childCount; i++)
        {
            coinPoolTr.GetChild(i).gameObject.SetActive(false);
        }
        lastObstacle.gameObject.SetActive(false);
        bossObstacle.gameObject.SetActive(false);
    }
}
