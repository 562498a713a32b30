/// <summary>
/// A free single draw with the coin box's odds.
/// </summary>
public class CorePlayBox : CoreNormalBox
{
    public CorePlayBox()
    {
        boxType = BoxGrade.Play;
        name = "Play Core Box";
        price = 0;
    }
}
