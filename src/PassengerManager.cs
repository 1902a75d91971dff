using UnityEngine;

/// <summary>
/// Counts the passengers (objects tagged "STAG") still to board the bus.
/// </summary>
public class PassengerManager : MonoBehaviour {
    public static PassengerManager Instance;
    int current;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        current = GameObject.FindGameObjectsWithTag("STAG").Length;
    }

    public void CurrentMinus()
    {
        current--;
    }

    public void PassengerCheck()
    {
        if (current <= 0)
        {
            UIManager.instance.OnLevelComplete();
        }
    }
}
