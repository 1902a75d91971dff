using UnityEngine;

/// <summary>
/// A loop level's goal: the number of road loops to drive through.
/// </summary>
public class LoopMissions : MonoBehaviour {
    public int total;
    int current;

    public void currentAdd(int add)
    {
        current += add;
        if (current >= total)
        {
            UIManager.instance.OnLevelComplete();
        }
    }
}
