using UnityEngine;

public class LocalizationManager
{
    /// <summary>The Chinese text on a Chinese system, else the English one.</summary>
    public static string ChangeString(string english, string chinese)
    {
        return Application.systemLanguage == SystemLanguage.Chinese ? chinese : english;
    }
}
