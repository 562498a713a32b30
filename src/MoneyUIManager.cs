/*
 * Displays the coin and cash totals and plays the count highlight and not-enough-money animations
 * when MoneyManager asks.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyUIManager : MonoBehaviour
{
    [SerializeField]
    private Text fullCoinText;
    [SerializeField]
    private Text fullCashText;
    [SerializeField]
    private Animator notEnoughAnimator;
    [SerializeField]
    private Animator coinCountAnimator;
    [SerializeField]
    private Animator cashCountAnimator;
    [SerializeField]
    private Text notEnoughText;

    public void SetFullCoinText(int coin)
    {
        fullCoinText.text = coin.ToString();
    }

    public void HighlightCoin()
    {
        coinCountAnimator.Play("CoinCountAnim", -1, 0);
    }

    public void HighlightCash()
    {
        cashCountAnimator.Play("CashCountAnim", -1, 0);
    }

    public void SetFullCashText(int cash)
    {
        fullCashText.text = cash.ToString();
    }

    public void PlayNotEnoughMoneyAnim(string str)
    {
        // The message object is activated if hidden so the animator can play. Play with time 0
        // restarts the animation when it is already running.
        if (!notEnoughAnimator.gameObject.activeInHierarchy)
            notEnoughAnimator.gameObject.SetActive(true);
        notEnoughText.text = str;

        notEnoughAnimator.Play("NotEnoughAnim", -1, 0);
    }
}
