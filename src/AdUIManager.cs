using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The x-value ad buttons on the fail and success panels, and the pop-up shown when no video is
/// ready.
/// </summary>
public class AdUIManager : MonoBehaviour
{
    public enum Type
    {
        Fail, Success
    }

    [SerializeField] private Button failAdButton;
    [SerializeField] private Button successAdButton;
    [SerializeField] private Text failAdButtonText;
    [SerializeField] private Text successAdButtonText;
    [SerializeField] private Animator popUpTextAnimator;
    [SerializeField] private Text popUpText;

    public void SetAdButton(Type type, bool value)
    {
        if (type == Type.Fail)
        {
            failAdButton.interactable = value;
        }
        else
        {
            successAdButton.interactable = value;
        }
    }

    public void SetXValueText(Type type, int xValue)
    {
        if (type == Type.Fail)
        {
            failAdButtonText.text = "x" + xValue;
        }
        else
        {
            successAdButtonText.text = "x" + xValue;
        }
    }

    public void ShowAdNotLoadTextAnim()
    {
        if (!popUpTextAnimator.gameObject.activeInHierarchy)
        {
            popUpTextAnimator.gameObject.SetActive(true);
        }
        popUpText.text = "Not ad loaded..\nplease wait";
        popUpTextAnimator.Play("NotEnoughAnim", -1, 0f);
    }
}
