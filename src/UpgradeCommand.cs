/// <summary>
/// One player stat bought with SP; PassiveSkillManager keeps one per stat.
/// </summary>
public abstract class UpgradeCommand
{
    public abstract void LoadData ();
    public abstract void Upgrade ();
    public abstract void Reset ();
    public abstract void SetData ();
    public abstract void SetDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index);
    public abstract void SetSupportDataToUI (PassiveSkillUIManager passiveSkillUIManager, int index);
}
