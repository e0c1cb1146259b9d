/// <summary>The time of the current run.</summary>
public class AngelTime
{
    public static float TimeAll;
}
