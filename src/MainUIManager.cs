/*
 * Animates the title screen: triggers the main panel fade-out, runs a looping typewriter effect on
 * the loading text with DOTween, and can hide the title and link buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainUIManager : MonoBehaviour
{
    [SerializeField]
    private Animator mainPanelAnimator;
    [SerializeField]
    private Text loadingText;
    [SerializeField]
    private GameObject title;
    [SerializeField]
    private GameObject percentButton;
    [SerializeField]
    private GameObject youtubeButton;
    [SerializeField]
    private GameObject facebookButton;


    public void FadeOutMainPanel()
    {
        mainPanelAnimator.SetTrigger("FadeOut");
    }

    public void DoLoadingText()
    {
        Sequence seq = DOTween.Sequence();
        // DOText types the text over one second, and ten yoyo loops type and untype it, for about
        // ten seconds in all.
        seq.Append(loadingText.DOText("LOADING...", 1.0f, true, ScrambleMode.None, null).SetLoops(10, LoopType.Yoyo));
        seq.Play();
    }

    public void NoShowAll()
    {
        title.SetActive(false);
        percentButton.SetActive(false);
        youtubeButton.SetActive(false);
        facebookButton.SetActive(false);
    }
}
