/*
 * Writes the passive upgrade panel for three slots, 0 to 2. Each slot has text for the stat value,
 * level, support level and SP, and a button image swapped between on and off sprites. A single
 * support image can be shown or hidden. Every index passed in must fall inside these three-element
 * arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassiveSkillUIManager : MonoBehaviour
{
    [SerializeField] private Text[] playerStatLvText = new Text[3];
    [SerializeField] private Text[] playerStatText = new Text[3];
    [SerializeField] private Text[] supportStatText = new Text[3];
    [SerializeField] private Text[] playerStatSpText = new Text[3];
    [SerializeField] private Image[] passiveButtonImages = new Image[3];
    [SerializeField] private GameObject supportImage;
    [SerializeField] private Sprite passiveOnButtonSprites;
    [SerializeField] private Sprite passiveOffButtonSprites;

    public void SetPlayerStatText(int index, float value, int originLv, int supportLv, int sp)
    {
        // "N1" gives one decimal place with group separators for the current culture; for example,
        // 1234.56 becomes "1,234.6".
        playerStatText[index].text = value.ToString("N1");
        // Rich text: level 12 with support 3 gives "12 <size=50>+3</size>", which draws the +3
        // smaller. The Text needs rich text enabled.
        playerStatLvText[index].text = originLv + " <size=50>+" + supportLv + "</size>";
        playerStatSpText[index].text = sp.ToString();
    }

    public void SetSupportStatText(int index, int level)
    {
        string str = string.Empty;
        // Index 0 gets D and 1 gets P; every other index, 2 included, gets S.
        if (index == 0)
        {
            str = "D";
        }
        else if (index == 1)
        {
            str = "P";
        }
        else
        {
            str = "S";
        }
        supportStatText[index].text = "<size=80><color=#45d7c4>" + str + "</color></size> +Lv." + level;
    }

    public void SetPassiveButtonOn(int index)
    {
        passiveButtonImages[index].sprite = passiveOnButtonSprites;
    }

    public void SetPassiveButtonOff(int index)
    {
        passiveButtonImages[index].sprite = passiveOffButtonSprites;
    }

    public void ShowSupportImage(bool value)
    {
        supportImage.SetActive(value);
    }


}
