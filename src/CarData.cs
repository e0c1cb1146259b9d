using UnityEngine;

/// <summary>
/// On each car prefab: the sprite of each part button, the upgrade costs of each part (one cost a
/// level above 1) and which part each row upgrades.
/// </summary>
public class CarData : MonoBehaviour
{
    public Sprite[] costpart_1;
    public int[] costpart1;
    public int[] costpart2;
    public int[] costpart3;
    public int[] costpart4;
    public LevelupPart part1;
    public LevelupPart part2;
    public LevelupPart part3;
    public LevelupPart part4;
}
