/*
 * Flips one array entry between active and inactive, picked by index.
 */
using UnityEngine;

public class DebugPanel : MonoBehaviour 
{
	public GameObject[] ButtonsDebug;

	void Start () {
	
	}
	

	void Update () {

	}
	/// <summary>
	/// The index must lie within the array's bounds.
	/// </summary>
	public void All(int bu){
		if(ButtonsDebug[bu].activeSelf){
			ButtonsDebug[bu].SetActive(false);
		}else{
			ButtonsDebug[bu].SetActive(true);
		}
	}
}
