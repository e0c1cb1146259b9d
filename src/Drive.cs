using UnityEngine;

/// <summary>
/// On each car prefab. The run's coins, time and death flag are static, so the UI can clear them
/// before a run; a placed car registers itself as Global.drive so a revival can lift it.
/// </summary>
public class Drive : MonoBehaviour
{
    public static int MoneyAll;
    public static float TimeV1D;
    public static bool CarDeath;

    void Start()
    {
        Global.drive = this;
    }
}
