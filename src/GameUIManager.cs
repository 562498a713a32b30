/*
 * Drives the result panels through the Animator's Open and Close triggers and swaps between the
 * lobby option button and the in-stage pause button. Also writes the reward numbers that
 * GameManager supplies into the panel texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIManager : MonoBehaviour
{
    [SerializeField]
    private Animator failPanelAnimator;
    [SerializeField]
    private Animator successPanelAnimator;

    [SerializeField]
    private GameObject optionButton;
    [SerializeField]
    private GameObject pauseButton;

    [SerializeField]
    private Button goToLobyButtonInOption;

    [SerializeField]
    private Text failPanel_coinText;

    [SerializeField]
    private Text failPanel_plusCoinText;

    [SerializeField]
    private Text successPanel_spText;

    [SerializeField]
    private Text successPanel_cashText;

    [SerializeField]
    private Text successPanel_coinText;

    [SerializeField]
    private Text successPanel_plusCoinText;

    public void OpenFailPanel()
    {
        failPanelAnimator.SetTrigger("Open");
    }

    public void OpenSuccessPanel()
    {
        successPanelAnimator.SetTrigger("Open");
    }

    public void CloseFailPanel()
    {
        failPanelAnimator.SetTrigger("Close");
    }

    public void CloseSuccessPanel()
    {
        successPanelAnimator.SetTrigger("Close");
    }

    public void ShowOptionButton()
    {
        // In the lobby the option menu's go-to-lobby button is disabled because the player is
        // already there. ShowPauseButton enables it again for play.
        pauseButton.SetActive(false);
        optionButton.SetActive(true);

        goToLobyButtonInOption.interactable = false;
    }

    public void SetFailPanelData(int coin, int plusCoin)
    {
        failPanel_coinText.text = coin.ToString();
        failPanel_plusCoinText.text = plusCoin.ToString();
    }

    /// <summary>
    /// plusCoin is the ad-multiplied coin figure computed by the caller, shown beside the base coin
    /// amount.
    /// </summary>
    public void SetSuccessPanelData(int sp, int cash, int coin, int plusCoin)
    {
        successPanel_spText.text = "" + sp;
        successPanel_cashText.text = "" + cash;
        successPanel_coinText.text = "" + coin;
        successPanel_plusCoinText.text = "" + plusCoin;
    }

    public void ShowPauseButton()
    {
        pauseButton.SetActive(true);
        optionButton.SetActive(false);

        goToLobyButtonInOption.interactable = true;
    }
}
