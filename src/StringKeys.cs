/// <summary>
/// The PlayerPrefs keys that the menu and the game scene share. Key_Levels and Key_Levels_Max hold one
/// key per level type: 0 to 9 are the animal types, 10 random and 13 endless.
/// </summary>
public static class StringKeys {
    public const string Key_LevelType = "LevelType";
    public const string Key_Level_TypeOverAll = "LevelTypeOverAll";
    public const string Key_CashtOTAL = "CashTotal";
    public const string Key_Cars = "Cars";
    public const string Key_Custom_Cars = "CustomCars";
    public const string Key_Loop = "Loop";
    public const string Key_Time = "Time";
    public const string Key_Timer = "Timer";
    public const string Key_Loading = "Loading";
    public const string Key_Challenge = "Challenge";
    public const string Key_Challenge_Overall = "ChallengeOverall";
    public const string Key_Envoirment = "Envoirment";
    public const string Key_Wapone = "Wapone";

    /// <summary>The level last picked, per level type.</summary>
    public static readonly string[] Key_Levels = PerType("Levels");
    /// <summary>The highest open level, per level type.</summary>
    public static readonly string[] Key_Levels_Max = PerType("LevelsMax");

    /// <summary>The last challenge index: the menu has challenges 0 to 3.</summary>
    public const int survivalmax = 3;

    static string[] PerType(string name)
    {
        string[] keys = new string[14];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = name + i;
        }
        return keys;
    }
}
