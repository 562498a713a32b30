/// <summary>
/// Collecting normal gold adds (150 + stage × 15) / 10 coins in integer division, so stage 3 gives
/// 195 / 10 = 19.
/// </summary>
public class NormalGold : Coin
{
    protected override void EarnMoney()
    {
        MoneyGetAnimManager.instance.DoGetNormalGoldAnim();
        MoneyManager.instance.PlusFullCoin((150 + StageManager.instance.GetStage() * 15) / 10);
        EsmPlayer.instance.DoGetGoldSound();
    }
}
