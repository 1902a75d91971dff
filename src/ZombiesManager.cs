/*
 * Holds three tiers of zombie objects and returns a random one from the chosen tier through a
 * static instance set in Awake.
 */
using UnityEngine;

public class ZombiesManager : MonoBehaviour {
    public GameObject[] averageZombies;
    public GameObject[] midumZombies;
    public GameObject[] strongZombie;
    public static ZombiesManager instance;
    void Awake() {
        instance = this;
    }
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    public GameObject ReturnAvergarZombie() {
        // Random.Range with ints excludes the maximum, so an array of 4 gives an index from 0 to
        // 3.
        int randnum=Random.Range(0,averageZombies.Length);
       return averageZombies[randnum];
    }
      public GameObject ReturnMidumZombie() {
          int randnum=Random.Range(0,midumZombies.Length);
       return midumZombies[randnum];
    }
      public GameObject ReturnStrongZombie() {
          int randnum=Random.Range(0,strongZombie.Length);
       return strongZombie[randnum];
    }
}
