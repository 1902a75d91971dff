/*
 * The level purchase screen. Unlock only accepts the next level in order and charges
 * Amount[levelnumber - 1] from the saved cash. Example: with 2 levels unlocked, buying level 3
 * costs 400. With 450 cash, the unlocked count becomes 3 and 50 cash is left. With 300 cash, the
 * panel shows "Need More 100".
 */
using UnityEngine;
using UnityEngine.UI;
public class CashController : MonoBehaviour {
    public Text cashtext;
    public Text paneltext;
    public GameObject panel;

    int[] Amount = { 200, 300, 400,500,600,700,800,900,2000,2200};
	// Use this for initialization
	void Start () {
        cashtext.text = ":" + PlayerPrefs.GetInt(StringKeys.Key_CashtOTAL, 0);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Unlock(int levelnumber)
    {
        int total_levels = PlayerPrefs.GetInt(StringKeys.Key_Level_TypeOverAll, 0);
        int cash = PlayerPrefs.GetInt(StringKeys.Key_CashtOTAL, 0);
        Debug.Log(total_levels + "current");
        Debug.Log(levelnumber + "levelNumber");
        // Level numbers start at 1, so the requested level must be exactly one past the unlocked
        // count.
        if ((total_levels) == (levelnumber - 1))
        {

            if ((cash - Amount[levelnumber - 1]) >= 0)
            {
                // The new count is saved before LevelUnlockMain runs, because that method reads it
                // back from PlayerPrefs to enable the menu buttons.
                PlayerPrefs.SetInt(StringKeys.Key_Level_TypeOverAll, total_levels + 1);
                // UnLock
                levelUnlockSystem.instance.LevelUnlockMain();
                // UnLock
                cash = cash - Amount[levelnumber-1];
                PlayerPrefs.SetInt(StringKeys.Key_CashtOTAL, cash);
                cashtext.text = ":" + cash.ToString();
            }
            else
            {

                panel.SetActive(true);
                paneltext.text = "Need More  "+(Amount[levelnumber - 1] - cash)+ " Cash To Unlock ";
            }
        }
        else
        {
            panel.SetActive(true);
            paneltext.text = "Need To Unlock Level Number  "+levelnumber+"  First";
        }
    }
    public void PanelbUTTON()
    {
        panel.SetActive(false);
    }
}
