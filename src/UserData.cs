using System.Collections.Generic;

/// <summary>
/// The player's saved data. The flags are 1 for on: MusicPlay and SoundPlay are shown inverted by the
/// settings toggles, and UpdaMusic lets the coin sound play.
/// </summary>
public class UserData
{
    public int coin;
    public List<Car> carList = new List<Car>();
    public List<Map> mapList = new List<Map>();
    public int MusicPlay;
    public int SoundPlay;
    public int UpdaMusic;
    public int MusicPlay_1;
}
