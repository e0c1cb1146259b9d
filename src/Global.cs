using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Game state shared across scenes. The player's data is read from the save file the first time it
/// is used; a new player starts with map 0 and car 1.
/// </summary>
public class Global
{
    public static string CurrentUI = "SelectMap";
    public static GameObject UI;
    public static int SelectCarID;
    public static int SelectMapID;
    public static CarStatusEnum CarStatus;
    public static int Score;
    public static float Meters;
    public static float Oil = 1f;
    public static Drive drive;

    static UserData userData;

    static string SavePath
    {
        get { return Path.Combine(Application.dataPath, "UserData.xml"); }
    }

    /// <summary>Setting null makes the next use read the save file again.</summary>
    public static UserData myUserData
    {
        get
        {
            if (userData == null)
            {
                userData = File.Exists(SavePath) ? LoadUserData() : NewUserData();
            }
            return userData;
        }
        set { userData = value; }
    }

    static UserData LoadUserData()
    {
        using (FileStream stream = File.OpenRead(SavePath))
        {
            return (UserData)new XmlSerializer(typeof(UserData)).Deserialize(stream);
        }
    }

    static UserData NewUserData()
    {
        UserData data = new UserData();
        data.mapList.Add(new Map { mapID = 0, bestDistance = 0, AimNum = 400 });
        data.carList.Add(new Car { carID = 1, Level_0 = 1, Level_1 = 1, Level_2 = 1, Level_3 = 1 });
        data.MusicPlay = 1;
        data.SoundPlay = 1;
        data.UpdaMusic = 1;
        return data;
    }

    public static void SaveUserData()
    {
        Directory.CreateDirectory(Application.dataPath);
        using (FileStream stream = File.Create(SavePath))
        {
            new XmlSerializer(typeof(UserData)).Serialize(stream, myUserData);
        }
    }
}
