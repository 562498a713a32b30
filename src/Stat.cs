/// <summary>
/// A level bought with SP (originLv) plus the levels aircraft and cores lend (supportLv).
/// maxLv -1 means no cap.
/// </summary>
public class Stat
{
    public int originLv;
    public int supportLv;
    public int maxLv = -1;

    public int GetTotalLv()
    {
        return originLv + supportLv;
    }
}
