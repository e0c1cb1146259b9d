/// <summary>An owned car and the level of each of its four parts, starting at 1.</summary>
public class Car
{
    public int carID;
    public int Level_0;
    public int Level_1;
    public int Level_2;
    public int Level_3;
}
