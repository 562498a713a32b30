/*
 * Holds the player's persistent coin and cash totals and the pending amounts earned in the current
 * stage. Awake keeps one persistent instance and loads the saved totals, leaving 0 when no key
 * exists. PlusFullCoin and PlusFullCash change a total and save it; gains count the display up
 * over time and spends set it at once. The PlusJust methods change and save without touching the
 * display, leaving the DoJust methods to animate it. Game results fill the pending currentCoin and
 * currentCash, and ResetCurrentMoney clears them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/**
 * 
 * 
 * 보유 골드
 */
public class MoneyManager : MonoBehaviour
{
    [SerializeField]
    private MoneyUIManager moneyUIManager;

    /// <summary>
    /// Total coins, changed only through this class's methods and saved under the Coin key.
    /// </summary>
    public int fullCoin { get; private set; }
    /// <summary>
    /// Coins pending from the current stage, written directly by result handling.
    /// </summary>
    public int currentCoin { get; set; }

    public int fullCash { get; private set; }
    public int currentCash { get; set; }

    public static MoneyManager instance = null;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        Init();
    }

    private void Init()
    {
        if(DataLoader.CheckKey(DataLoader.PlayDataKey.Coin.ToString()))
        fullCoin = DataLoader.LoadToInt(DataLoader.PlayDataKey.Coin.ToString());
        if(DataLoader.CheckKey(DataLoader.PlayDataKey.Cash.ToString()))
        fullCash = DataLoader.LoadToInt(DataLoader.PlayDataKey.Cash.ToString());

        moneyUIManager.SetFullCashText(fullCash);
        moneyUIManager.SetFullCoinText(fullCoin);
    }

    public void PlusFullCoin(int coin)
    {
        // Zero is ignored, so no save or count-up animation runs.
        if (coin == 0) return;

        int preFullCoin = this.fullCoin;
        this.fullCoin += coin;

        // Gains animate from the old total to the new one, and spends show the new total at once.
        if (coin >= 0)
            StartCoroutine(DoCoinCountMotion(this.fullCoin, preFullCoin));
        else moneyUIManager.SetFullCoinText(this.fullCoin);
        SaveDataToLocal();
    }

    public void PlusFullCash(int cash)
    {
        if (cash == 0) return;

        int preFullCash = fullCash;
        fullCash += cash;

        if (cash >= 0)
            StartCoroutine(DoCashCountMotion(this.fullCash, preFullCash));
        else moneyUIManager.SetFullCashText(this.fullCash);
        SaveDataToLocal();
    }

    public bool HasEnoughCoin(int price)
    {
        // On a shortage the not-enough message plays here, so callers only need to check the
        // result.
        if (fullCoin < price)
        {
            moneyUIManager.PlayNotEnoughMoneyAnim("Not Enough Gold");
            return false;
        }
        return true;
    }

    public bool HasEnoughCash(int price)
    {
        if (fullCash < price)
        {
            moneyUIManager.PlayNotEnoughMoneyAnim("Not Enough Crystal");
            return false;
        }
        return true;
    }

    public void ResetCurrentMoney()
    {
        currentCash = 0;
        currentCoin = 0;
    }

    public void PlusJustFullCash(int cash)
    {
        this.fullCash += cash;
        SaveDataToLocal();
    }

    public void PlusJustFullCoin(int coin)
    {
        this.fullCoin += coin;
        SaveDataToLocal();
    }

    public void DoJustCoinCountMotion(int fullCoin, int preFullCoin)
    {
        StartCoroutine(DoCoinCountMotion(fullCoin, preFullCoin));
    }

    public void DoJustCashCountMotion(int fullCash, int preFullCash)
    {
        StartCoroutine(DoCashCountMotion(fullCash, preFullCash));
    }

    public void SaveDataToLocal()
    {
        DataLoader.Save(DataLoader.PlayDataKey.Coin.ToString(), fullCoin);
        DataLoader.Save(DataLoader.PlayDataKey.Cash.ToString(), fullCash);
    }

    private IEnumerator DoCoinCountMotion(float target, float current)
    {
        float duration = 1.0f;
        // offset is units per second, so the count finishes within duration: a gain from 100 to
        // 600 rises 500 per second for one second.
        float offset = (target - current) / duration;
        
        moneyUIManager.HighlightCoin();

        // The loop can overshoot on its last frame, so the exact target is set after it.
        while (current < target)
        {
            current += offset * Time.deltaTime;
            moneyUIManager.SetFullCoinText((int)current);
            yield return null;
        }

        current = target;
        moneyUIManager.SetFullCoinText((int)current);
    }

    private IEnumerator DoCashCountMotion(float target, float current)
    {
        // Cash counts faster than coins, finishing in half a second.
        float duration = 0.5f;
        float offset = (target - current) / duration;

        moneyUIManager.HighlightCash();

        while (current < target)
        {
            current += offset * Time.deltaTime;
            moneyUIManager.SetFullCashText((int)current);
            yield return null;
        }

        current = target;
        moneyUIManager.SetFullCashText((int)current);
    }
}
