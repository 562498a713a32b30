/// <summary>
/// GameManager.OnClickGoToStationButton reads 0 as the fail panel and 1 as the success panel;
/// GaraState is leaving a stage midway.
/// </summary>
public enum BuildingState
{
    GaraState = 2
}
