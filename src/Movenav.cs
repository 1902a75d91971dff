/*
 * Drives a NavMesh enemy that walks a waypoint list, chases the player when close or after being
 * hit, attacks at very close range and dies after enough hits. Nothing moves until AssaignPath
 * supplies the waypoints. Update picks the agent's destination each frame from the player's
 * distance. Damage lowers both life and the spawned energy bar, and Death stops the enemy, reports
 * cashamount to LoopMissionController and destroys the object.
 */
using UnityEngine;
using UnityEngine.AI;


public class Movenav : vp_DamageHandler {
    public float life = 100f;
    public float stoptime = 0.5f;
    public float stoppingdist = 1.5f;
    public GameObject gn;

    private Animator _animator;
    private bool death;
    private NavMeshAgent _navMeshAgent;
    public bool isUnderGround;
    public float timer;
    public float barscale;

    public string state;
    public GameObject Player;
    private float orignal;
    private bool hit;
    private EnergyBar bar;
    private bool attack;
    private bool walk;
    public float AttackDistance = 10.0f;
    CreatPath path;
    private Transform[] pathtoFollow;
    int current;
    private bool playerfound;
    public AudioSource step1;
    public AudioSource step2;
    public AudioSource TrexRoar;

    public int cashamount;
    public static bool energybar = false;
    protected override void Awake() {
        base.Awake();
        attack = false;
        walk = true;
        _navMeshAgent = GetComponent<NavMeshAgent>();
        _animator = GetComponent<Animator>();
        orignal = stoptime;
    }
    /// <summary>
    /// Until this is called, pathtoFollow stays null and Update returns early, so the enemy stands
    /// idle.
    /// </summary>
    public void AssaignPath(Transform[] paths) {
        pathtoFollow = paths;
    }
    void Start() {
        var barSpawnner = GetComponent<EnergyBarToolkit.EnergyBarSpawnerUGUI>();
        // The bar comes from the spawner's instance and starts full at life cast to int, so the
        // default 100 gives 100 of 100.
        bar = barSpawnner.instance.GetComponent<EnergyBar>();
        bar.valueMax = (int)life;
        bar.valueCurrent = (int)life;
    }
    void Update() {
        // energybar is static and shared by every enemy; while it is false, each enemy hides its
        // bar every frame, before the death check, so dead enemies also hide theirs.
        if (!energybar) {
            bar.gameObject.SetActive(false);
        }

        if (death || pathtoFollow == null)
            return;
        // UIManager.dieall kills every enemy still running here on its next frame.
        if (!death && UIManager.dieall == true) {
            Death();
            death = true;
        }
        Player = GameObject.FindGameObjectWithTag("Player");

        if (_navMeshAgent.enabled == true) {


            float Distance = Vector3.Distance(Player.transform.position, transform.position);
            // If the player is beyond 100 and not yet found, the agent heads for the current
            // waypoint; between 1.5 and 100, or once playerfound is set, it chases; at exactly 100
            // with playerfound false neither branch runs and the previous destination stays.
            if (Distance > 100 && playerfound == false) {
                _animator.SetBool("Attack", attack);
                _navMeshAgent.SetDestination(pathtoFollow[current].position);
            } else if ((Distance < 100 && Distance >= 1.5f) || playerfound) {
                _navMeshAgent.isStopped = false;
                walk = true;
                attack = false;
                _animator.SetBool("Attack", attack);
                _animator.SetBool("IsFollow", walk);
                _navMeshAgent.SetDestination(Player.transform.position);
            }

            //Start attack when near 
            if (Distance < 1.5f) {
                _navMeshAgent.isStopped = true;
                walk = false;
                attack = true;
                _animator.SetBool("Attack", attack);
                _animator.SetBool("IsFollow", walk);
            }
        }
    }
    public override void Damage(vp_DamageInfo damageInfo) {
        if (death)
            return;
        // Every hit costs a fixed 10 whatever damageInfo holds: from 100, the tenth hit brings
        // life to 0 and calls Death.
        bar.valueCurrent -= 10;
        life = life - 10;
        // Once set, playerfound makes the enemy chase from any distance.
        playerfound = true;
        if (life > 0 && !death) {
            hit = true;
            // Replays the clip named by state on layer 0, starting a quarter of the way in.
            _animator.Play(state, 0, 0.25f);
        } else {
            if (life <= 0 && !death) {
                death = true;
                Death();
            }
        }
    }
    public void Death() {
        bar.valueCurrent = 0;
        attack = false;
        walk = false;
        _animator.applyRootMotion = true;
        _navMeshAgent.isStopped = true;
        _animator.SetBool("Attack", attack);
        _animator.SetBool("IsFollow", walk);
        _animator.SetTrigger("Death");
        _animator.ResetTrigger("Hit");
        // The two-second delay leaves time for the death animation; disabling this component below
        // stops Update from running again.
        Destroy(gameObject, 2f);

        GetComponent<vp_SurfaceIdentifier>().enabled = false;
        GetComponent<MeshCollider>().enabled = false;
        this.enabled = false;
        LoopMissionController.Instance.TextDISPLAY(cashamount);
        LoopMissionController.Instance.OnSurvivalComplete();
    }
    /// <summary>
    /// Death disables this component, so after it this method returns at once.
    /// </summary>
    public override void Die() {
        if (!enabled || !vp_Utility.IsActive(gameObject))
            return;
        if (m_Audio != null) {
            m_Audio.pitch = Time.timeScale;
            m_Audio.PlayOneShot(DeathSound);
        }
        _navMeshAgent.enabled = false;

        _animator.SetBool("IsFollow", false);
        _animator.SetBool("Attack", false);
        _animator.SetTrigger("Death");
        GetComponent<CapsuleCollider>().enabled = false;
    }
    public void EndAttack() {
        // The fail check uses 3, wider than the 1.5 at which attacking starts; a player who has
        // moved beyond 3 is chased again instead.
        float Distance = Vector3.Distance(Player.transform.position, transform.position);
        if (Distance < 3.0f) {
            UIManager.instance.OnLevelFaild();
            SoundMaster.instance.ZombieAttackAudio();
        } else {
            playerfound = true;
            _navMeshAgent.isStopped = false;
        }
    }
    void OnTriggerEnter(Collider other) {
        // Reaching a Path trigger hides the current waypoint, advances the index with wraparound
        // (with 3 waypoints, 2 becomes 0) and shows the next one.
        if (other.tag.Equals("Path")) {
            pathtoFollow[current].gameObject.SetActive(false);
            current++;
            if (current >= pathtoFollow.Length) {
                current = 0;
            }
            pathtoFollow[current].gameObject.SetActive(true);

        }
    }
    public void Step1() {
        step1.Play();
    }
    public void Step2() {
        step2.Play();
    }
    public void TrexRoarplay() {
        TrexRoar.Play();
    }
    public void TrexRoarStop() {
        TrexRoar.Stop();
    }
    void OnDestroy() {
    }
}
