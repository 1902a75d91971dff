/*
 * Sits on the player's vehicle and turns its collisions and triggers into game events. Staying
 * inside a "ParkingPoint" sets start and the shared ImageController.isparked. Update then counts
 * to 5 seconds and marks the bus parked, or fails the level for a crate. Leaving the point resets
 * both. "RoadLoop" gates add progress to temp, the mission taken from the LoopMissionController.
 * Final points advance saved challenge progress and complete the level.
 */
using UnityEngine;
public class CollissionController : MonoBehaviour
{
    public static CollissionController instance;

    public LoopMissions temp;

    public float countup;

    public Sprite[] uiimages;
    bool start;
    RCC_Camera maincam;
    LoopMissionController loop_controller;

    public GameObject destroyedcar;
    public bool isplane;
    public bool isCrate;
    public bool islefted;
    public bool isCamAdjust;

    public Transform campos;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Type 13 is the endless mode set by LoadKeyEndless. It skips the lookup, so temp and
        // loop_controller stay unset there.
        if (PlayerPrefs.GetInt(StringKeys.Key_LevelType, 0) != 13)
        {
            loop_controller = GameObject.FindGameObjectWithTag("LoopController").GetComponent<LoopMissionController>();
            temp = loop_controller.ReturnCurrentMi();
        }
    }


    void Update()
    {
        // Keeps retrying the mission lookup each frame until temp is set, except in endless mode.
        if ((temp == null) && (!isCrate) && (PlayerPrefs.GetInt(StringKeys.Key_LevelType) > 0) && (PlayerPrefs.GetInt(StringKeys.Key_LevelType) != 13))
        {
            temp = GameObject.FindGameObjectWithTag("LoopController").GetComponent<LoopMissionController>().ReturnCurrentMi();
        }
        if (start)
        {
            // While start stays true, countup gathers frame time. At 5 seconds it stops and resets
            // to 0.
            countup += Time.deltaTime;
            if (countup >= 5)
            {
                start = false;
                countup = 0;
                if (!isCrate)
                {
                    BusGate.instance.isbusparked = true;
                }
                else if (isCrate)
                {
                    UIManager.instance.OnLevelFaild();
                }
                
            }
        }
    }
    void OnCollisionEnter(Collision collision)
    {

        // For a plane, any contact that is not with a "Runway" fails the level.
        if ((!collision.collider.tag.Equals("Runway")) && isplane)
        {
            UIManager.instance.OnLevelFaild();
        }

        if ((collision.collider.tag.Equals("Lifter")) && isCrate && (!islefted))
        {
            islefted = true;
        }

        // A crate has to touch a "Lifter" first (islefted). Touching "Ground" after that starts
        // the 5-second timer, which ends in OnLevelFaild for crates.
        if ((collision.collider.tag.Equals("Ground")) && islefted && isCrate )
        {
            start = true;
        }

    }
    void OnTriggerExit(Collider colider)
    {
        // Leaving the point clears this timer and the static ImageController state together.
        if (colider.tag.Equals("ParkingPoint"))
        {
            start = false;
            countup = 0;
            ImageController.countup = 0;
            ImageController.isparked = false;
        }
    }
    void OnTriggerStay(Collider colider)
    {
        if (colider.tag.Equals("ParkingPoint"))
        {
            if (!isplane)
            {
                start = true;
                ImageController.isparked = true;
                if (countup >= 5)
                {
                    Destroy(colider.gameObject);
                }
            }
            else if(isplane)
            {
                // A plane that reaches the point completes survival, then swaps itself for
                // destroyedcar at the same pose. The pose is still readable because Destroy takes
                // effect at the end of the frame.
                loop_controller.OnSurvivalComplete();
               
                Destroy(gameObject);
                Instantiate(destroyedcar, transform.position, transform.rotation);
            }
            else if ((isCrate) ){

                islefted = false;
                start = true;
            }
        }
    }

    public void AssignToTemp(LoopMissions vtemp)
    {
        temp = vtemp;
    }

    void OnTriggerEnter(Collider colider)
    {
        if (colider.tag.Equals("Box"))
        {

            Destroy(colider.gameObject);
            islefted = false;
            // Disabling this component stops its Update, so the parking timer stops running.
            GetComponent<CollissionController>().enabled = false;
        }

        if (colider.tag.Equals("FishLine"))
        {
            UIManager.instance.OnLevelComplete();
        }
        if (colider.tag.Equals("ParkingPoint"))
        {

            start = true;
            ImageController.isparked = true;
            if (countup >= 5)
            {
                Destroy(colider.gameObject);
            }
        }
        if (colider.tag.Equals("RoadLoop"))
        {
            // Each gate is deactivated so it counts only once.
            colider.gameObject.SetActive(false);
            temp.currentAdd(1);
        }

        if ((colider.tag.Equals("FinalPoint")) || (colider.tag.Equals("FinalAir")))
        {

            int challengeOverall = PlayerPrefs.GetInt(StringKeys.Key_Challenge_Overall, 0);
            int challenge = PlayerPrefs.GetInt(StringKeys.Key_Challenge, 0);


            // Progress advances only when finishing the highest unlocked challenge below
            // survivalmax. With a count of 2, challenge 2 gives 3, while challenge 1 leaves it at 2.
            if ((challengeOverall < StringKeys.survivalmax)&&(challengeOverall==challenge))
            {
                challengeOverall += 1;
            }

            // The value is saved even when unchanged. Then the level completes and the timer is
            // marked over.
            PlayerPrefs.SetInt(StringKeys.Key_Challenge_Overall, challengeOverall);
            UIManager.instance.OnLevelComplete();
            Timer.instance.isover = true;
        }

        if (colider.tag.Equals("Water"))
        {

            UIManager.instance.OnLevelFaild();
        }
    }

    void OnDestroy()
    {

    }
}
