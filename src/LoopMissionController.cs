using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the object tagged "LoopController". Holds one LoopMissions per loop level.
/// </summary>
public class LoopMissionController : MonoBehaviour {
    public static LoopMissionController Instance;
    public LoopMissions[] missions;
    public Text cashtext;

    void Awake()
    {
        Instance = this;
    }

    public LoopMissions ReturnCurrentMi()
    {
        return missions[PlayerPrefs.GetInt(StringKeys.Key_Loop, 0)];
    }

    public void OnSurvivalComplete()
    {
        UIManager.instance.OnLevelComplete();
    }

    public void TextDISPLAY(int cash)
    {
        cashtext.text = "+" + cash;
        UIManager.instance.CashAdd(cash);
    }
}
