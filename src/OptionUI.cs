/*
 * Holds the option screen's UI references and applies the changes OptionManager asks for. It swaps
 * the sprites on the music and effect mute buttons and fires the popup animator's open and close
 * triggers. It also switches whether the option button accepts clicks. It keeps no state beyond
 * these serialized references.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionUI : MonoBehaviour
{
    [SerializeField] private Image bgmButtonImage;
    [SerializeField] private Image esmButtonImage;
    [SerializeField] private Animator optionPopUpAnimator;
    [SerializeField] private Button optionButton;

    /// <summary>
    /// Each array needs two sprites: index 0 when the flag is true (the sound is on, from the
    /// callers), index 1 otherwise.
    /// </summary>
    [SerializeField] private Sprite[] bgmOnOffSprite = new Sprite[2];
    [SerializeField] private Sprite[] esmOnOffSprite = new Sprite[2];

    public void SetBgmOnOffSprite(bool value)
    {
        if (value == true)
        {
            bgmButtonImage.sprite = bgmOnOffSprite[0];
        }
        else
        {
            bgmButtonImage.sprite = bgmOnOffSprite[1];
        }
    }

    public void SetEsmOnOffSprite(bool value)
    {
        if (value == true)
        {
            esmButtonImage.sprite = esmOnOffSprite[0];
        }
        else
        {
            esmButtonImage.sprite = esmOnOffSprite[1];
        }
    }

    public void ShowOptionPopUp()
    {
        // The popup's animator controller needs trigger parameters named exactly "Open" and
        // "Close".
        optionPopUpAnimator.SetTrigger("Open");
    }

    public void CloseOptionPopUp()
    {
        optionPopUpAnimator.SetTrigger("Close");
    }

    public void ActivateOptionButton()
    {
        // Interactable controls only whether clicks register; the button stays visible.
        optionButton.interactable = true;
    }

    public void InActivateOptionButton()
    {
        optionButton.interactable = false;
    }
}
