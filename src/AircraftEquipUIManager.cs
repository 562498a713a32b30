using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The aircraft cards of the equip panel and the open card's panel. Card arrays have one entry an
/// aircraft (14); slotLockImages one a core slot (5).
/// </summary>
public class AircraftEquipUIManager : MonoBehaviour
{
    [SerializeField] private Animator[] cardAnimators = new Animator[PlayData.aircrafts.Length];
    [SerializeField] private GameObject[] equipSigns = new GameObject[PlayData.aircrafts.Length];
    [SerializeField] private GameObject[] slotLockImages = new GameObject[5];

    [SerializeField] private Animator cardPanelAnimator;
    [SerializeField] private Text nameText;
    [SerializeField] private Text gradeText;
    [SerializeField] private Image iconImage;
    [SerializeField] private Text countText;
    [SerializeField] private Image countBarImage;
    [SerializeField] private Image cardImage;
    [SerializeField] private Text levelText;
    [SerializeField] private Image outlineImage;
    /// <summary>
    /// Slots, damage, push, attack speed, as AircraftEquipManager passes them.
    /// </summary>
    [SerializeField] private Text[] statTexts = new Text[4];

    public void SetEquipSign(int aircraftIndex)
    {
        for (int i = 0; i < equipSigns.Length; i++)
        {
            equipSigns[i].SetActive(i == aircraftIndex);
        }
    }

    /// <summary>
    /// Core slots beyond the aircraft's slot count are shown locked.
    /// </summary>
    public void ShowSlotLockImage(int slotCount)
    {
        for (int i = 0; i < slotLockImages.Length; i++)
        {
            slotLockImages[i].SetActive(i >= slotCount);
        }
    }

    public void ShowCardClickOnMotion(int index)
    {
        cardAnimators[index].Play("CardClickOnAnim", -1, 0f);
    }

    public void ShowCardClickOffMotion(int index)
    {
        cardAnimators[index].Play("CardClickOffAnim", -1, 0f);
    }

    public void OpenCardPanel() => cardPanelAnimator.SetTrigger("Open");
    public void CloseCardPanel() => cardPanelAnimator.SetTrigger("Close");

    public void SetNameText(string name)
    {
        nameText.text = name;
    }

    public void SetGradeText(string grade, Aircraft.Grade gradeValue)
    {
        gradeText.text = grade;
        gradeText.color = AircraftSpriteManager.instance.GetAircraftGradeColor((int)gradeValue);
    }

    public void SetIconImage(int index)
    {
        iconImage.sprite = AircraftSpriteManager.instance.GetSprite(index);
    }

    public void SetGodCount()
    {
        countText.text = "Total Lv";
        countBarImage.fillAmount = 1f;
    }

    public void SetBasicCount()
    {
        countText.text = string.Empty;
        countBarImage.fillAmount = 1f;
    }

    public void SetCount(int currentValue, int fullValue)
    {
        countText.text = currentValue + "/" + fullValue;
        countBarImage.fillAmount = (float)currentValue / fullValue;
    }

    public void SetCardImage(int index)
    {
        cardImage.sprite = AircraftSpriteManager.instance.GetAircraftCardSprite((int)PlayData.aircrafts[index].grade);
    }

    public void SetLevelText(int lv)
    {
        levelText.text = "Lv." + lv;
    }

    public void SetOutLineImage(int index)
    {
        outlineImage.sprite = AircraftSpriteManager.instance.GetOutlineSprite((int)PlayData.aircrafts[index].grade);
    }

    public void SetStatText(string[] stats)
    {
        for (int i = 0; i < stats.Length; i++)
        {
            statTexts[i].text = stats[i];
        }
    }
}
