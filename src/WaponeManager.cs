/*
 * Sets the weapon handler's starting weapon from the value saved in PlayerPrefs, or 3 if none is
 * saved.
 */
using UnityEngine;

public class WaponeManager : MonoBehaviour {
    public static WaponeManager instance;
    vp_FPPlayerEventHandler m_Player=null;
    // Use this for initialization
    void Awake() {
        GetComponent<vp_FPWeaponHandler>().StartWeapon = PlayerPrefs.GetInt(StringKeys.Key_Wapone, 3);
        
    }
}
