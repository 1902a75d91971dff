using UnityEngine;

/// <summary>
/// The game scene's end panels and cash. Ends the level as complete or failed and shows an ad.
/// </summary>
public class UIManager : MonoBehaviour {
    public static UIManager instance;
    public static bool dieall;

    public GameObject LevelCompletePanel;
    public GameObject LevelFailPanel;
    /// <summary>Levels per type; the menu's timers cover 13.</summary>
    public int levelCount = 13;

    void Awake()
    {
        instance = this;
    }

    public void CashAdd(int cash)
    {
        PlayerPrefs.SetInt(StringKeys.Key_CashtOTAL, PlayerPrefs.GetInt(StringKeys.Key_CashtOTAL, 0) + cash);
        CashView.instance.UpdateCash();
    }

    public void OnLevelComplete()
    {
        LevelCompletePanel.SetActive(true);
        int type = PlayerPrefs.GetInt(StringKeys.Key_LevelType, 0);
        int played = PlayerPrefs.GetInt(StringKeys.Key_Levels[type], 0);
        // Level 1 is always open; finishing the highest open level opens the next one.
        if ((played == PlayerPrefs.GetInt(StringKeys.Key_Levels_Max[type], 1)) && (played < levelCount))
        {
            PlayerPrefs.SetInt(StringKeys.Key_Levels_Max[type], played + 1);
        }
        AdsScript.ShowAdOnLevelCompleteOrPause();
    }

    public void OnLevelFaild()
    {
        LevelFailPanel.SetActive(true);
        AdsScript.ShowAdOnLevelFail();
    }
}
