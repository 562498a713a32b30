/// <summary>
/// One unit weapon bought with SP; UnitSkillManager keeps one per unit. The subclasses are in
/// UnitUpgradeCommand.cs.
/// </summary>
public abstract class UnitUpgradeCommand
{
    public abstract void LoadData ();
    public abstract void Upgrade ();
    public abstract void Reset ();
    public abstract void SetData ();
    public abstract void SetDataToUI (UnitSkillUIManager unitSkillUIManager, int index);
}
