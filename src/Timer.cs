using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While Key_Time is 1, counts Key_Timer seconds down on a text and fails the level at zero.
/// </summary>
public class Timer : MonoBehaviour {
    public static Timer instance;
    public bool isover;
    public Text timertext;
    float timeleft;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        timeleft = PlayerPrefs.GetInt(StringKeys.Key_Timer, 0);
    }

    void Update()
    {
        // A level already complete or failed stops the count.
        if (isover || (PlayerPrefs.GetInt(StringKeys.Key_Time, 0) != 1) || UIManager.instance.LevelCompletePanel.activeSelf || UIManager.instance.LevelFailPanel.activeSelf)
        {
            return;
        }
        timeleft -= Time.deltaTime;
        if (timeleft <= 0)
        {
            timeleft = 0;
            isover = true;
            UIManager.instance.OnLevelFaild();
        }
        timertext.text = ((int)timeleft).ToString();
    }
}
