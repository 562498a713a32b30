/*
 * Drives a rent panel and a pop-up message through Animators, replaying clips from their first
 * frame so repeated calls restart them.
 */
using UnityEngine;
using UnityEngine.UI;

public class RentUIManager : MonoBehaviour
{
    [SerializeField] Animator unitRentPanelAnimator;

    [SerializeField] Animator popUpTextAnimator;
    [SerializeField] Text popUpText;
    [SerializeField] GameObject rentButton;

    public void OpenRentPanel()
    {
        unitRentPanelAnimator.Play("PopUpAnim", -1, 0f);
    }
    public void CloseRentPanel()
    {
        unitRentPanelAnimator.SetTrigger("Close");
    }
    public void ShowAdNotLoadTextAnim()
    {
        // The object is activated first because an Animator on an inactive object does not play
        // its clip.
        if (!popUpTextAnimator.gameObject.activeInHierarchy)
        {
            popUpTextAnimator.gameObject.SetActive(true);
        }
        popUpText.text = "Not ad loaded..\nplease wait";
        popUpTextAnimator.Play("NotEnoughAnim", -1, 0f);
    }

    public void ShowRentButton(bool value)
    {
        rentButton.SetActive(value);
    }
}
