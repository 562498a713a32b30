/*
 * Writes the stage number into a text and a wave progress fraction into an image's fill amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageUIManager : MonoBehaviour
{
    [SerializeField] private Text stageText;
    [SerializeField] private Image waveImage;

    public void SetStageText(int stage) => stageText.text = stage.ToString();
    public void FillWaveGauge(float amount) => waveImage.fillAmount = amount;
}
