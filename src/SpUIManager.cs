/*
 * Shows sp state on screen: the sp number, the reset button sprite, the reset popup and a short
 * notice. The three notice methods share one Animator and one Text, so a later notice replaces the
 * text and restarts the animation of an earlier one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpUIManager : MonoBehaviour
{
    [SerializeField] private Text spText;
    [SerializeField] private Image resetButtonImage;
    [SerializeField] private Animator notEnoughAnimator;
    [SerializeField] private Text notEnoughText;
    [SerializeField] private Animator spResetPopUpAniamtor;
    [SerializeField] private GameObject noAdsResetSpButton;
    [SerializeField] private GameObject resetSpButton;
    [SerializeField] private Sprite[] resetOnOffSprites = new Sprite[2];

    public void SetSpText(int sp) => spText.text = sp.ToString();
    /// <summary>
    /// SpManager passes 0 on press and 1 on release, so the index must be 0 or 1 for the default
    /// two-sprite array.
    /// </summary>
    public void SetResetButtonImage(int index) => resetButtonImage.sprite = resetOnOffSprites[index];

    public void PlayNotEnoughSpAnim(string str)
    {
        // Play has no effect while the object is inactive, so the notice object is enabled first.
        if (!notEnoughAnimator.gameObject.activeInHierarchy)
        {
            notEnoughAnimator.gameObject.SetActive(true);
        }
        notEnoughText.text = str;
        notEnoughAnimator.Play("NotEnoughAnim", -1, 0f);
    }
    public void WaitForAdAnim(string str)
    {
        if (!notEnoughAnimator.gameObject.activeInHierarchy)
        {
            notEnoughAnimator.gameObject.SetActive(true);
        }
        notEnoughText.text = str;
        notEnoughAnimator.Play("NotEnoughAnim", -1, 0f);
    }
    public void DoResetCompletedAnim()
    {
        if (!notEnoughAnimator.gameObject.activeInHierarchy)
        {
            notEnoughAnimator.gameObject.SetActive(true);
        }
        notEnoughText.text = $"Sp reset completed";
        notEnoughAnimator.Play("NotEnoughAnim", -1, 0f);
    }

    public void OpenSpResetPanel() => spResetPopUpAniamtor.SetTrigger("Open");
    public void CloseSpResetPanel() => spResetPopUpAniamtor.SetTrigger("Close");

    /// <summary>
    /// Hides the button that does not apply: with no-ads the ad-based reset button is hidden,
    /// otherwise the no-ads one is, and the other button is left as it was.
    /// </summary>
    public void SetSpResetButton(bool isNoAds)
    {
        if (isNoAds)
        {
            resetSpButton.SetActive(false);
        }
        else
        {
            noAdsResetSpButton.SetActive(false);
        }
    }

}
