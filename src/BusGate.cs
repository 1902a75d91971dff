/*
 * The gate trigger at the bus. Animals head for its own transform once isbusparked is true, and
 * CollissionController sets that flag after parking. When a "STAG" object enters, it is destroyed,
 * the passenger count is updated, and a "+cash" label is spawned under the panel. Its cash is then
 * added through UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusGate : MonoBehaviour {
    public static BusGate instance;
    public bool isbusparked;
    public GameObject cashtext;
    public GameObject panel;
    public Transform textpos;
	// Use this for initialization

    void Awake()
    {
        isbusparked = false;
        instance = this;
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public Transform returnTarget()
    {
        return transform;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("STAG"))
        {
            Destroy(other.gameObject);
            PassengerManager.Instance.CurrentMinus();
            PassengerManager.Instance.PassengerCheck();
            GameObject cashLabel = Instantiate(cashtext, panel.transform);
            // The AnimalController can still be read after Destroy because Unity destroys the
            // object at the end of the frame.
            cashLabel.transform.GetChild(0).gameObject.GetComponent<Text>().text = "+" + other.gameObject.GetComponent<AnimalController>().cash;
            UIManager.instance.CashAdd(other.gameObject.GetComponent<AnimalController>().cash);
        }
    }


}
