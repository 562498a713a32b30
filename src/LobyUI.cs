/*
 * Runs the lobby's five-panel tab bar, sliding the chosen panel in from the side while the
 * previous one slides out. Awake lays the canvases out one screen width apart and shows only the
 * first. ShowPanelInLoby highlights the pressed tab, parks the off-screen panels on the correct
 * side, then starts MovePanels, which animates both panels and updates preIndex when the slide
 * ends. The bottom buttons are disabled during a slide so a second press cannot start overlapping
 * motions. Also opens and closes the rating popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LobyUI : MonoBehaviour
{
    [SerializeField]
    private RectTransform[] mainPanelTrs = new RectTransform[5];
    [SerializeField]
    private Image[] buttomButtonImages = new Image[5];
    [SerializeField]
    private Button[] buttomButtons = new Button[5];

    [SerializeField]
    private Sprite[] onButtonSprites = new Sprite[5];
    [SerializeField]
    private Sprite[] offButtonSprites = new Sprite[5];

    [SerializeField]
    private Canvas[] canvases = new Canvas[5];

    [SerializeField]
    private Animator ratingPopUpPanelAnimator;

    /// <summary>
    /// Index of the panel currently on screen, changed only when MovePanels finishes.
    /// </summary>
    private int preIndex;
    /// <summary>
    /// Slide distance, taken from the screen width at Awake.
    /// </summary>
    private int xMoveDistance;

    public void Awake()
    {
        xMoveDistance = Screen.width;

        for (int i = 0; i < mainPanelTrs.Length; i++)
        {
            RectTransform rectTransform = canvases[i].GetComponent<RectTransform>();
            // Canvas i starts i screen widths to the right.
            rectTransform.anchoredPosition = new Vector2(xMoveDistance * i, rectTransform.anchoredPosition.y);
            if (i == 0) canvases[i].enabled = true;
            else canvases[i].enabled = false;
        }
        preIndex = 0;
        SetPanelToPosition(preIndex);
    }

    public void InActivateOnOffButton(int index)
    {
        for (int i = 0; i < mainPanelTrs.Length; i++)
        {
            if (index == i) buttomButtonImages[i].sprite = onButtonSprites[i];
            else buttomButtonImages[i].sprite = offButtonSprites[i];
        }
    }

    public void ShowPanelInLoby(int index)
    {
        // Pressing the current tab does nothing, so no slide starts toward the same panel.
        if (preIndex == index) return;
        InActivateOnOffButton(index);
        SetPanelToPosition(index);
        StartCoroutine("MovePanels", index);
    }

    public void SetPanelToPosition(int index)
    {
        for (int i = 0; i < mainPanelTrs.Length; i++)
        {
            // The visible panel is skipped because MovePanels moves it. Panels below the target go
            // one width left and the rest one width right, so later slides start from the matching
            // side.
            if (i == preIndex) continue;
            if (i < index) mainPanelTrs[i].anchoredPosition = new Vector2(-xMoveDistance, mainPanelTrs[i].anchoredPosition.y);
            else mainPanelTrs[i].anchoredPosition = new Vector2(xMoveDistance, mainPanelTrs[i].anchoredPosition.y);
        }
    }

    public IEnumerator MovePanels(int index)
    {
        WaitForFixedUpdate wait = new WaitForFixedUpdate();
        float ratio = 0f;
        // With a 0.02 s fixed step, speed is 0.2 and the slide ends after five steps.
        float speed = Time.fixedDeltaTime * 10f;

        Vector2[] prePoints = new Vector2[2];
        Vector2[] currentPoints = new Vector2[2];

        ActivateButtomButtons(false);

        // Moving to a higher index slides the old panel left and brings the new one in from the
        // right. The other direction mirrors this.
        if (preIndex < index)
        {
            prePoints[0] = new Vector2(0, mainPanelTrs[preIndex].anchoredPosition.y);
            prePoints[1] = new Vector2(-xMoveDistance, mainPanelTrs[preIndex].anchoredPosition.y);

            currentPoints[0] = new Vector2(xMoveDistance, mainPanelTrs[index].anchoredPosition.y);
            currentPoints[1] = new Vector2(0, mainPanelTrs[index].anchoredPosition.y);
        }
        else
        {
            prePoints[0] = new Vector2(0, mainPanelTrs[preIndex].anchoredPosition.y);
            prePoints[1] = new Vector2(xMoveDistance, mainPanelTrs[preIndex].anchoredPosition.y);

            currentPoints[0] = new Vector2(-xMoveDistance, mainPanelTrs[index].anchoredPosition.y);
            currentPoints[1] = new Vector2(0, mainPanelTrs[index].anchoredPosition.y);
        }

        canvases[index].enabled = true;
        canvases[preIndex].enabled = true;

        while (true)
        {
            yield return wait;
            ratio += speed;

            mainPanelTrs[preIndex].anchoredPosition = Vector2.Lerp(prePoints[0], prePoints[1], ratio);
            mainPanelTrs[index].anchoredPosition = Vector2.Lerp(currentPoints[0], currentPoints[1], ratio);

            // Lerp clamps ratio at 1, so the target reaches exactly x = 0 and the loop ends.
            if (mainPanelTrs[index].anchoredPosition.x == 0)
            {
                canvases[preIndex].enabled = false;
                preIndex = index;
                ActivateButtomButtons(true);
                break;
            }
        }
    }

    private void ActivateButtomButtons(bool value)
    {
        for (int i = 0; i < buttomButtons.Length; i++)
        {
            buttomButtons[i].interactable = value;
        }
    }

    public void OpenRatingPanel()
    {
        ratingPopUpPanelAnimator.SetTrigger("Open");
    }

    public void CloseRatingPanel()
    {
        ratingPopUpPanelAnimator.SetTrigger("Close");
    }

}
