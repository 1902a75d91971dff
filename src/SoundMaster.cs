/*
 * Plays game sounds through a static instance that Awake sets, so other scripts such as Movenav
 * can reach it; each zombie method plays one source picked at random from its array.
 */
using UnityEngine;

public class SoundMaster : MonoBehaviour {
    public static SoundMaster instance;
    public AudioSource[] audios;
    public AudioSource[] attack;
    public AudioSource[] death;
    public AudioSource Multikill;
    public AudioSource explode;
    // Use this for initialization
    void Awake() {
        instance = this;
    }
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void ZombieHitAudio() {

        // The int overload of Random.Range excludes its maximum, so the index stays inside the
        // array; an empty array still gives 0 and the lookup fails.
        int i = Random.Range(0, audios.Length);
        audios[i].Play();
    }
    public void ZombieAttackAudio() {
        int i = Random.Range(0, attack.Length);
        attack[i].Play();
    }
    public void ZombieDieAudio() {

        int i = Random.Range(0, death.Length);
        death[i].Play();
    }

    public void playMultikill() {
        Multikill.Play();
    }
    public void playexplode() {
        explode.Play();
    }
}
