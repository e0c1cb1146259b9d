/// <summary>An unlocked map with the player's best distance on it.</summary>
public class Map
{
    public int mapID;
    public float bestDistance;
    public int AimNum;
}
