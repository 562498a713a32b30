/*
 * Draws the unit equip screen: slot sprites, the stage labels on locked slots, on and off sprites
 * for each unit's equip button, a reusable message animation and the new slot panel. It only sets
 * sprites, texts and active flags. The caller decides which unit sits where and passes slot
 * indices 0 to 3 and unit indices into the 12-entry arrays.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unit slots, equip buttons and the messages of UnitEquipManager. Slot arrays have one entry a
/// slot (4); unit arrays one a unit pool child (12).
/// </summary>
public class UnitEquipUIManager : MonoBehaviour
{
    [SerializeField] private Image[] slotImages = new Image[4];
    [SerializeField] private Text[] slotTexts = new Text[4];
    [SerializeField] private Sprite noSlotSprite;
    [SerializeField] private Sprite[] unitSprites = new Sprite[12];
    [SerializeField] private Image[] unitEquipButtonImages = new Image[12];
    [SerializeField] private Sprite equipOnButtonSprite;
    [SerializeField] private Sprite equipOffButtonSprite;
    [SerializeField] private Animator notEnoughAnimator;
    [SerializeField] private Text notEnoughText;
    [SerializeField] private GameObject newUnitSlotPanel;

    /// <summary>
    /// An open slot shows no text; a locked one shows the stage that opens it.
    /// </summary>
    public void UnLockUnitSlotText(int acessibleSlotCount)
    {
        System.Array levels = System.Enum.GetValues(typeof(UnitEquipManager.SlotUnLockLevel));
        for (int i = 0; i < slotTexts.Length; i++)
        {
            // Labels come from the SlotUnLockLevel values in the order Enum.GetValues returns
            // them. With 2 open slots, slots 0 and 1 are blank and slots 2 and 3 read "Stage "
            // plus the third and fourth values, so the enum needs as many values as there are
            // slots.
            slotTexts[i].text = i < acessibleSlotCount ? string.Empty : "Stage " + (int)levels.GetValue(i);
        }
    }

    public void SetSlotImage(int slotIndex, int unitIndex)
    {
        // unitIndex indexes unitSprites, so it is a unit pool child index from 0 to 11.
        slotImages[slotIndex].sprite = unitSprites[unitIndex];
    }

    public void SetNoSlotImage(int slotIndex)
    {
        slotImages[slotIndex].sprite = noSlotSprite;
    }

    public void SetUnitEquipButtonOn(int index)
    {
        unitEquipButtonImages[index].sprite = equipOnButtonSprite;
    }

    public void SetUnitEquipButtonOff(int index)
    {
        unitEquipButtonImages[index].sprite = equipOffButtonSprite;
    }

    public void ShowSlotFullTextAnim()
    {
        PlayTextAnim("Slot is full");
    }

    public void ShowEquippedAlreadyTextAnim()
    {
        PlayTextAnim("Equipped already");
    }

    private void PlayTextAnim(string str)
    {
        // The message object may be hidden, and its Animator can only play while active.
        if (!notEnoughAnimator.gameObject.activeInHierarchy)
        {
            notEnoughAnimator.gameObject.SetActive(true);
        }
        notEnoughText.text = str;
        // Playing from normalized time 0 restarts the clip even if it is still running, so each
        // new message shows in full.
        notEnoughAnimator.Play("NotEnoughAnim", -1, 0f);
    }

    public void ShowNewUnitSlotPanel()
    {
        newUnitSlotPanel.SetActive(true);
    }

    public void NoShowNewUnitSlotPanel()
    {
        newUnitSlotPanel.SetActive(false);
    }
}
