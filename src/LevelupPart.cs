/// <summary>
/// Upgradable parts; CarData's part1 to part4 name each row's part.
/// </summary>
public enum LevelupPart
{
    NULL,
    Engine,
    Suspension,
    Tire,
    _4wd,
    flip,
    MassReduction,
    Fuel,
}
