/*
 * Serves core icons by index into PlayData.cores, and card art and colour by Core.Grade cast to
 * int. One instance is kept across scene loads. Each three-entry array follows the grades in
 * order: Normal, Epic, Legend.
 */
using UnityEngine;

/// <summary>
/// Core art by core index and card art and colours by Core.Grade.
/// </summary>
public class CoreSpriteManager : MonoBehaviour
{
    public static CoreSpriteManager instance = null;

    [SerializeField] private Sprite[] coreSprites = new Sprite[PlayData.cores.Length];
    [SerializeField] private Sprite[] cardSprites = new Sprite[3];

    /// <summary>
    /// Index 0 is white for Normal, 1 purple for Epic and 2 orange for Legend.
    /// </summary>
    private Color[] gradeColors = new Color[3]
    {
        new Color(1f, 1f, 1f), new Color(0.7f, 0.3f, 1f), new Color(1f, 0.6f, 0.1f)
    };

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

    public Sprite GetSprite(int coreIndex) => coreSprites[coreIndex];
    public Sprite GetCardSprite(int gradeIndex) => cardSprites[gradeIndex];
    public Color GetGradeColor(int gradeIndex) => gradeColors[gradeIndex];
}
