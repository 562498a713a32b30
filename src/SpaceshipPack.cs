/// <summary>
/// A store pack whose constructor sets cash 300 and coin 5000.
/// </summary>
public class SpaceshipPack : Package
{
    public SpaceshipPack()
    {
        cash = 300;
        coin = 5000;
    }
}
