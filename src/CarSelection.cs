/*
 * Start spawns a vehicle prefab based on the saved Key_Cars mode, which defaults to 2. The cars,
 * positions, Targets and Target_positions arrays share one index per vehicle.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
    public GameObject[] cars;
    public Transform[] positions;

    public GameObject[] Targets;
    public Transform[] Target_positions;
    public int load_car;

	void Start () {

        switch (PlayerPrefs.GetInt(StringKeys.Key_Cars,2))
        {
            case 0:
                load_car = 0;
                Instantiate(cars[load_car], positions[load_car].position, positions[load_car].rotation);
                break;

            case 1:
                // Mode 1 spawns nothing and removes this selector itself.
                Destroy(gameObject);
                break;

            case 2:
                // The index comes from Key_Loop, which the level menu writes when a level is
                // picked. This mode also spawns the matching target.
                load_car = PlayerPrefs.GetInt(StringKeys.Key_Loop, 0);
                Instantiate(cars[load_car], positions[load_car].position, positions[load_car].rotation);
                Instantiate(Targets[load_car], Target_positions[load_car].position, Target_positions[load_car].rotation);
                break;

            case 3:
                // Mode 3 takes its index from Key_Custom_Cars.
                load_car = PlayerPrefs.GetInt(StringKeys.Key_Custom_Cars, 0);
                Instantiate(cars[load_car], positions[load_car].position, positions[load_car].rotation);
                break;


            default:
                break;

        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
