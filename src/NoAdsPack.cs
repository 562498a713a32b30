/// <summary>
/// A Package that sets cash to 100 and leaves coin unset here.
/// </summary>
public class NoAdsPack : Package
{
    public NoAdsPack()
    {
        cash = 100;
    }
}
