/// <summary>
/// The rentable legend units, as RentManager's unit pool orders its children.
/// </summary>
public enum UnitState
{
    SatelliteState,
    TimeAttackState
}
