/// <summary>
/// Collecting a crystal plays its animation and sound and adds 3 to the cash total.
/// </summary>
public class Crystal : Coin
{
    protected override void EarnMoney()
    {
        MoneyGetAnimManager.instance.DoGetCrystalAnim();
        MoneyManager.instance.PlusFullCash(3);
        EsmPlayer.instance.DoGetCrystalSound();
    }
}
