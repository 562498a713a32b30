/*
 * Draws what CoreEquipManager decides. It fills the card panel from a core in PlayData.cores,
 * taking icon, card art and grade colour from CoreSpriteManager. It swaps each slot image between
 * a core's icon and the empty-slot sprite, and drives the panel and message animators. It keeps no
 * state beyond its scene references.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The selected core's panel, the five core slots and the equip messages of CoreEquipManager.
/// </summary>
public class CoreEquipUIManager : MonoBehaviour
{
    [SerializeField] private Animator cardPanelAnimator;
    [SerializeField] private Text nameText;
    [SerializeField] private Text gradeText;
    [SerializeField] private Text lvText;
    [SerializeField] private Text countText;
    [SerializeField] private Text priceText;
    [SerializeField] private Text infoText;
    [SerializeField] private Image iconImage;
    [SerializeField] private Image cardImage;
    [SerializeField] private Image[] slotImages = new Image[5];
    [SerializeField] private Sprite noSlotSprite;
    [SerializeField] private Animator notEnoughAnimator;
    [SerializeField] private Text notEnoughText;

    /// <summary>
    /// The price shown is the coin CoreUpgradeManager.UpgradeCore asks: 500 + upgradeValue * lv.
    /// </summary>
    public void SetCardPanel(int coreIndex)
    {
        Core core = PlayData.cores[coreIndex];
        nameText.text = core.name;
        gradeText.text = core.grade.ToString();
        gradeText.color = CoreSpriteManager.instance.GetGradeColor((int)core.grade);
        lvText.text = "LV." + core.lv;
        countText.text = core.count + "/" + core.maxCount;
        // For a Normal core, upgradeValue is 100, so at lv 3 the panel shows 500 + 100 × 3 = 800.
        priceText.text = (500 + core.upgradeValue * core.lv).ToString();
        infoText.text = core.info;
        iconImage.sprite = CoreSpriteManager.instance.GetSprite(coreIndex);
        cardImage.sprite = CoreSpriteManager.instance.GetCardSprite((int)core.grade);
    }

    public void OpenCardPanel() => cardPanelAnimator.SetTrigger("Open");
    public void CloseCardPanel() => cardPanelAnimator.SetTrigger("Close");

    public void SetSlotImage(int slotIndex, int coreIndex)
    {
        slotImages[slotIndex].sprite = CoreSpriteManager.instance.GetSprite(coreIndex);
    }

    public void SetNoSlotImage(int slotIndex)
    {
        slotImages[slotIndex].sprite = noSlotSprite;
    }

    public void PlayTextAnim(string str)
    {
        // An animator on an inactive object does not run, so the message object is switched on
        // before playing.
        if (!notEnoughAnimator.gameObject.activeInHierarchy)
        {
            notEnoughAnimator.gameObject.SetActive(true);
        }
        notEnoughText.text = str;
        // Layer -1 with normalized time 0 restarts the clip from its first frame, so a repeated
        // message replays even while it is still showing.
        notEnoughAnimator.Play("NotEnoughAnim", -1, 0f);
    }
}
