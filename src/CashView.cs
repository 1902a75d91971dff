using UnityEngine;
using UnityEngine.UI;
public class CashView : MonoBehaviour {
    public Text cashText;

    public static CashView instance;
    void Awake()
    {
        instance = this;
        // Filled in Awake so the saved total shows before the first frame. Call UpdateCash again
        // after cash changes.
        UpdateCash();
    }
	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateCash()
    {
        cashText.text = ":" + PlayerPrefs.GetInt(StringKeys.Key_CashtOTAL, 0);
    }
}
