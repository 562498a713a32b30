/*
 * Holds the current stage number, starting at 1 or at the saved value, and mirrors it and the wave
 * progress onto StageUIManager. The stage is written to storage only through SaveDataToLocal.
 */
using UnityEngine;

public class StageManager : MonoBehaviour
{
    [SerializeField] private StageUIManager stageUIManager;

    [SerializeField] private test test;

    private int stage = 1;

    public static StageManager instance = null;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(gameObject);

        Init();
    }

    private void Init()
    {
        if(DataLoader.CheckKey(DataLoader.PlayDataKey.Stage.ToString()))
        {
            stage = DataLoader.LoadToInt(DataLoader.PlayDataKey.Stage.ToString());
        }
        stageUIManager.SetStageText(stage);
    }

    public int GetStage() => stage;

    /// <summary>
    /// Changes the stored value without redrawing the stage text, unlike PlusStage.
    /// </summary>
    public void SetStage(int value) => stage = value;
    public void PlusStage(int value)
    {
        stage += value;
        stageUIManager.SetStageText(stage);
    }

    public void SaveDataToLocal()
    {
        DataLoader.Save(DataLoader.PlayDataKey.Stage.ToString(), stage);
    }

    /// <summary>
    /// The cast makes the division fractional, so wave 3 of 4 gives 0.75, where integer division
    /// would give 0.
    /// </summary>
    public void FillStageGuage(int currentWave, int fullWave)
    {
        stageUIManager.FillWaveGauge((float)currentWave / fullWave);
    }
    public void FillStageGuage(float currentWave, float fullWave)
    {
        stageUIManager.FillWaveGauge(currentWave / fullWave);
    }


}
