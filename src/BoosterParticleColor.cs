using UnityEngine;

/// <summary>
/// Tints the ship's booster with the grade colour of the equipped aircraft.
/// </summary>
public class BoosterParticleColor : MonoBehaviour
{
    public static BoosterParticleColor instance = null;

    [SerializeField] private SpriteRenderer boosterRenderer;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        SetColor();
    }

    public void SetColor()
    {
        boosterRenderer.color = AircraftSpriteManager.instance.GetAircraftGradeColor((int)PlayData.aircrafts[AircraftEquipManager.instance.currentAircraftNum].grade);
    }
}
