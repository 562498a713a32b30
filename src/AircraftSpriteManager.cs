/*
 * Serves aircraft art by aircraft index, and outline art, card art and colour by grade index, from
 * inspector-filled arrays. One instance is kept across scene loads. Callers cast Aircraft.Grade to
 * an int before the lookup, as BoosterParticleColor does.
 */
using UnityEngine;

/// <summary>
/// Aircraft art by aircraft index and card art and colours by Aircraft.Grade.
/// </summary>
public class AircraftSpriteManager : MonoBehaviour
{
    public static AircraftSpriteManager instance = null;

    /// <summary>
    /// Sized from PlayData.aircrafts.Length as a default, but the inspector can resize it, so an
    /// aircraft index past its real length throws.
    /// </summary>
    [SerializeField] private Sprite[] aircraftSprites = new Sprite[PlayData.aircrafts.Length];
    [SerializeField] private Sprite[] outlineSprites = new Sprite[5];
    [SerializeField] private Sprite[] cardSprites = new Sprite[5];

    /// <summary>
    /// One colour per grade index 0 to 4, so a grade cast above 4 throws.
    /// </summary>
    private Color[] gradeColors = new Color[5]
    {
        new Color(1f, 1f, 1f), new Color(0.3f, 0.6f, 1f), new Color(0.7f, 0.3f, 1f),
        new Color(1f, 0.6f, 0.1f), new Color(1f, 0.2f, 0.3f)
    };

    /// <summary>
    /// The first copy to wake becomes instance, and a later copy destroys its own GameObject.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public Sprite GetSprite(int aircraftIndex) => aircraftSprites[aircraftIndex];
    public Sprite GetOutlineSprite(int gradeIndex) => outlineSprites[gradeIndex];
    public Sprite GetAircraftCardSprite(int gradeIndex) => cardSprites[gradeIndex];
    public Color GetAircraftGradeColor(int gradeIndex) => gradeColors[gradeIndex];
}
