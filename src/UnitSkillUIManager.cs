using UnityEngine;
using UnityEngine.UI;

public class UnitSkillUIManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by the unit upgrade command index; unitStatTexts holds four entries a unit, unit i
    /// at 4 * i to 4 * i + 3, in the order the commands pass them.
    /// </summary>
    [SerializeField] private Text[] unitLvTexts = new Text[11];
    [SerializeField] private Text[] unitSpTexts = new Text[11];
    [SerializeField] private Text[] unitStatTexts = new Text[44];
    [SerializeField] private Image[] unitButtonImages = new Image[11];
    [SerializeField] private Sprite unitOnButtonSprite;
    [SerializeField] private Sprite unitOffButtonSprite;

    public void SetUnitStatText(int index, int lv, int sp, string[] stats)
    {
        unitLvTexts[index].text = "Lv." + lv;
        unitSpTexts[index].text = sp.ToString();
        for (int i = 0; i < stats.Length; i++)
        {
            unitStatTexts[index * 4 + i].text = stats[i];
        }
    }

    public void SetUnitButtonOn(int index)
    {
        unitButtonImages[index].sprite = unitOnButtonSprite;
    }

    public void SetUnitButtonOff(int index)
    {
        unitButtonImages[index].sprite = unitOffButtonSprite;
    }
}
