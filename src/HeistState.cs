/// <summary>
/// Phases of a heist, in play order. A level starts by finding the safe, the default value.
/// </summary>
public enum HeistState
{
    FindSafeState,
    DefendState,
    EscapeState,
    HeistSuccesState,
    HeistFialedState
}
