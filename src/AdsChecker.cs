using UnityEngine;

public class AdsChecker : MonoBehaviour {
	

	



	public bool rewardedneeded = false;
	float waitforrewarded = 10f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Each frame, a new interstitial is requested only while none is loaded. With ads removed
		// there is none to request.
		if (AdsScript.IsAdRemoved || AdsScript.interstitial.IsLoaded ()) {
			return;
		}


		if(!AdsScript.interstitial.IsLoaded ()){
			AdsScript.RequestInterstitial ();
		}

				
	}
}
