/// <summary>
/// Objective kinds of both games. The heist's GameManager counts TotalKills, HeadShot, Survive and
/// killByWeapon; the LorneVex ObjectiveUpdaterManager counts TotalKills and the four kill modes.
/// Assets store the value as a number, so members are only ever added at the end.
/// </summary>
public enum ObjectiveType
{
    TotalKills,
    HeadShot,
    Survive,
    killByWeapon,
    DroneKills,
    LizardKills,
    MiniGunKills,
    RocketLauncherKills
}
