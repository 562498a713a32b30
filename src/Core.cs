/// <summary>
/// A collectable core. Owning one lends its stat power x lv support levels; equipping it lends
/// twice that again. Both follow lv, so removing at the old level and adding at the new balances.
/// </summary>
public class Core
{
    public enum Grade
    {
        Normal,
        Epic,
        Legend
    }
    public string name;
    public Grade grade;
    public int lv;
    public int count;
    public int maxCount;
    /// <summary>
    /// Coin added to the upgrade price per level.
    /// </summary>
    public int upgradeValue;
    /// <summary>
    /// The card's description, written by RefreshInfo.
    /// </summary>
    public string info;

    private Stat stat;
    /// <summary>
    /// Normal 1, Epic 2, Legend 4.
    /// </summary>
    private int power;

    public Core(string name, Grade grade, Stat stat)
    {
        this.name = name;
        this.grade = grade;
        this.stat = stat;
        this.power = 1 << (int)grade;
        this.upgradeValue = 100 * power;
        this.lv = 0;
        this.count = 0;
        // A core is first owned at lv 1, where 1 + floor(lv x 1.5) is 2.
        this.maxCount = 2;
    }

    public void Apply()
    {
        stat.supportLv += 2 * power * lv;
    }

    public void DisApply()
    {
        stat.supportLv -= 2 * power * lv;
    }

    /// <summary>
    /// Runs after every level change, so it also brings the card's description up to date.
    /// </summary>
    public void AutoApply()
    {
        stat.supportLv += power * lv;
        RefreshInfo();
    }

    public void DisAutoApply()
    {
        stat.supportLv -= power * lv;
    }

    public void RefreshInfo()
    {
        info = "Owned: Lv +" + (power * lv) + "\nEquipped: Lv +" + (2 * power * lv) + " more";
    }
}
