/*
 * The back/Escape key opens the exit panel. Exit hides the banner before quitting, rETURN closes
 * the panel, and RateUs opens the store page.
 */
using UnityEngine;

public class Exit_Control : MonoBehaviour {
    public GameObject exit_Panel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // GetKey is true on every frame the key is held, so the panel keeps being activated while
        // it is down.
        if ((Input.GetKey(KeyCode.Escape)))
        {
            
            exit_Panel.SetActive(true);
        }
	}

    public void Exit()
    {
        AdsScript.RemoveTopBanner();
        Application.Quit();
    }

    public void rETURN()
    {
        exit_Panel.SetActive(false);
    }


    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.animalgame");
    }

}
