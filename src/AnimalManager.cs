/*
 * Chooses which animal prefab to spawn from the saved level type. Awake uses the type directly as
 * the index when it is below 10. ReturnCurrentAnimal reads the type again and picks a random index
 * for types 10 and 13.
 */
using UnityEngine;

public class AnimalManager : MonoBehaviour {

    public static AnimalManager instance;
    public GameObject[] Animals;

    int whattoload;

    int current;
	// Use this for initialization

    public int Whattoload
    {
        get { return whattoload; }
        set { whattoload = value; }
    }

	void Awake()
    {
        current = 0;
        instance = this;
        int levelType = PlayerPrefs.GetInt(StringKeys.Key_LevelType, 0);
        if (levelType < 10)
        {
            current = levelType;
        }
        
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public GameObject ReturnCurrentAnimal()
    {
        whattoload = PlayerPrefs.GetInt(StringKeys.Key_LevelType, 0);
        if (Whattoload == 10)
        {
            // The integer Random.Range leaves out its maximum, so the index is 0 to 8.
            current = Random.Range(0,9);
        }
        if (Whattoload == 13)
        {
            // The pick covers only unlocked levels. With 3 unlocked it is 0 to 2, and with 0
            // unlocked Random.Range(0, 0) returns 0.
            current = Random.Range(0, PlayerPrefs.GetInt(StringKeys.Key_Level_TypeOverAll, 0));
        }

        return Animals[current];
    }
}
