/*
 * Awake spawns the environment prefab at the index saved under Key_Envoirment (default 0), using
 * the prefab's own position and rotation.
 */
using UnityEngine;

public class EnvoirmentManager : MonoBehaviour {

    public GameObject[] Envoirments;
    public int loader;
    void Awake()
    {
        loader = PlayerPrefs.GetInt(StringKeys.Key_Envoirment,0);
        Instantiate(Envoirments[loader]);
    }


    // Update is called once per frame
    void Update () {
	
	}
}
