/// <summary>
/// Collecting premium gold adds (150 + stage × 15) / 5 coins in integer division, so stage 3 gives
/// 39, about twice normal gold.
/// </summary>
public class PremiumGold : Coin
{
    protected override void EarnMoney()
    {
        MoneyGetAnimManager.instance.DoGetPremiumGoldAnim();
        MoneyManager.instance.PlusFullCoin((150 + StageManager.instance.GetStage() * 15) / 5);
        EsmPlayer.instance.DoGetGoldSound();
    }
}
