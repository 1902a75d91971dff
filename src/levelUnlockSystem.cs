/*
 * The level-select menu. Start and CashController.Unlock call LevelUnlockMain, which enables as
 * many menu buttons as the saved unlocked count. LoadKeyLoop saves the mission type, locks every
 * level button, then unlocks some from that type's saved maximum. The level-pick methods write the
 * chosen level, the time flag, the timer length and Key_Loading = 2 before loading scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelUnlockSystem : MonoBehaviour {
    public GameObject[] Unlock;
    public Button[] intracable;

    public GameObject[] UnlockMenu;
    public Button[] intracableMenu;

    public bool Isloop;
    public bool IsSurvival;

    public static levelUnlockSystem instance;

    public GameObject LevelTypePanel;
    public GameObject AnimalTypePanel;
    public GameObject LevelsPanel;
    int keyoverall;

    public int currenttest;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        AdsScript.ShowAdmob();
    }
    void Start() {
        keyoverall = 0;
        LevelUnlockMain();
        
    }
    public void LevelUnlockMain()
    {
        int current_typeOverAll = PlayerPrefs.GetInt(StringKeys.Key_Level_TypeOverAll, 0);
        
        // With N unlocked, entries 0 to N-1 are enabled. N must not go past the array lengths.
        for (int i = 0; i < current_typeOverAll; i++)
        {

            UnlockMenu[i].SetActive(false);
            intracableMenu[i].interactable = true;
        }
    }

    void lockUnLock(int Current)
    {
        // Unlocks Current - 1 entries. A saved maximum of 3 opens entries 0 and 1. A value of 0 or
        // 1 leaves all of them locked.
        for (int i = 0; i < Current - 1; i++)
        {

            Unlock[i].SetActive(false);
            intracable[i].interactable = true;
        }
    }

    void Alllocked()
    {
        for (int i = 0; i < Unlock.Length; i++)
        {

            Unlock[i].SetActive(true);
            intracable[i].interactable = false;
        }
    }

    int[] arrLoop = { 40, 110, 140, 170, 210, 250, 300, 340, 400, 440, 480, 520, 560 };
    int[] arrSurvival = { 120, 120, 400, 120 };
    void AllActiveFals()
    {
        LevelTypePanel.SetActive(false);
        AnimalTypePanel.SetActive(false);
        LevelsPanel.SetActive(false);
    }

    public void LoadAnimalPanel()
    {
        AllActiveFals();
        AnimalTypePanel.SetActive(true);
    }

    // Update is called once per frame
    void Update() {

    }
    public void LoadLevel(int level)
    {
        Application.LoadLevel(level);
        AdsScript.ShowAdmob();
    }

    public void LoadKeyLoop(int key)
    {
        PlayerPrefs.SetInt(StringKeys.Key_LevelType, key);
        keyoverall = key;
        AllActiveFals();
        LevelsPanel.SetActive(true);
        // Everything is locked first so buttons opened for an earlier type do not carry over.
        Alllocked();
        lockUnLock(PlayerPrefs.GetInt(StringKeys.Key_Levels_Max[key],0));

    }

    public void AnimallevelNumber(int level)
    {

        PlayerPrefs.SetInt(StringKeys.Key_Loop, level);
        PlayerPrefs.SetInt(StringKeys.Key_Time, 1);
        // The level here starts at 1: level 1 gives arrLoop[0] = 40. SetLevelNumber uses its
        // number directly, so 1 there gives 110.
        PlayerPrefs.SetInt(StringKeys.Key_Timer, arrLoop[level-1]);
        // The entry is the type last picked in LoadKeyLoop. keyoverall is 0 if no type was picked
        // since Start.
        PlayerPrefs.SetInt(StringKeys.Key_Levels[keyoverall], level);
        PlayerPrefs.SetInt(StringKeys.Key_Loading, 2);

        Application.LoadLevel(0);

    }

    public void LoadKeyEndless()
    {

        PlayerPrefs.SetInt(StringKeys.Key_Time, 0);
        // Endless mode saves type 13 with Key_Time set to 0 and writes no timer length.
        PlayerPrefs.SetInt(StringKeys.Key_LevelType, 13);
        PlayerPrefs.SetInt(StringKeys.Key_Loading, 2);

        Application.LoadLevel(0);
    }




    public void SetMissionType(int levelnumber)
    {
        PlayerPrefs.SetInt(StringKeys.Key_LevelType, levelnumber);
    }

    public void SetLevelNumber(int levelnumber)
    {
        PlayerPrefs.SetInt(StringKeys.Key_Loop, levelnumber);
        PlayerPrefs.SetInt(StringKeys.Key_Time, 1);
        PlayerPrefs.SetInt(StringKeys.Key_Timer, arrLoop[levelnumber]);
        PlayerPrefs.SetInt(StringKeys.Key_Loading, 2);
        SceneManager.LoadScene(0);
    }


    public void SetChallengeLevel(int levelnumber)
    {
        PlayerPrefs.SetInt(StringKeys.Key_Challenge, levelnumber);
        PlayerPrefs.SetInt(StringKeys.Key_Time, 1);
        // The index starts at 0 here: challenge 2 gives a timer of 400.
        PlayerPrefs.SetInt(StringKeys.Key_Timer, arrSurvival[levelnumber]);
        PlayerPrefs.SetInt(StringKeys.Key_Loading, 2);
        SceneManager.LoadScene(0);
    }
    void OnDestroy()
	{
	
	}

}
