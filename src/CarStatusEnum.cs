/// <summary>
/// Car driving state, held in Global.CarStatus and printed by the host.
/// </summary>
public enum CarStatusEnum
{
    None,
    Speedup,
    Brake,
}
