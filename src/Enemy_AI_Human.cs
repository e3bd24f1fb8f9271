/*
 * Drives a NavMeshAgent enemy soldier with two fields: ref_enemyMode picks relaxed patrolling
 * around the spawn point or an aggressive cycle, and ref_enemyStatus tracks the step within it.
 * Each frame Update refreshes can_damage, pushes can_Move, speed and current_Target into the
 * agent, faces the player while shooting, then advances the state. The aggressive cycle runs
 * chasing, attacking, fake_chasing, fake_attacking and back to chasing, with timed steps scheduled
 * by Invoke and stop_Update pausing state changes between them. get_validPOS supplies reachable
 * points behind the have_Path latch, so callers clear have_Path to get a fresh point.
 */
using UnityEngine;


public class Enemy_AI_Human : MonoBehaviour
{
    public GameObject eye_sight_ray_point;
    /// <summary>
    /// player_damage_Dist gates can_damage in player_in_range, petroling_area is the sampling
    /// radius passed to get_validPOS, and firing_dist is how close current_Target must be before a
    /// shooting step begins.
    /// </summary>
    public float enemy_alert_Dist, player_damage_Dist, petroling_area, firing_dist;
    /// <summary>
    /// Seconds a patrolling enemy waits at each reached point; stop_count counts down from it and
    /// is reset to it after each wait.
    /// </summary>
    public float default_stop_count = 4.0f;
    /// <summary>
    /// ApplyDamage alerts the enemy once health falls strictly below this value.
    /// </summary>
    public float anger_Threshold;
    /// <summary>
    /// Overwritten with 100 in set_BasicParams, so the inspector value is not the starting health.
    /// </summary>
    public float health;
    [HideInInspector]
    public float damgae_per_Bullet;
    public float damgae_per_hit;
    [HideInInspector]
    public bool can_Move = true;
    public float basic_speed, player_chase_speed, fake_chase_speed;
    /// <summary>
    /// Current agent speed, swapped between basic_speed, player_chase_speed and fake_chase_speed as
    /// the state changes.
    /// </summary>
    float speed;
    Animator ref_anim;
    CharacterController controller;
    /// <summary>
    /// Destination handed to the agent each frame and the point every reach check in Update
    /// measures against.
    /// </summary>
    Vector3 current_Target;




    public enemyStatus ref_enemyStatus;
    public enemyMode ref_enemyMode;
    public enemyType ref_enemyType;
    [HideInInspector]
    public Transform[] ref_Petroling_POS;
    [HideInInspector]
    public Transform[] ref_Hiding_POS;
    [HideInInspector]
    public Transform[] ref_Fake_Targets_POS;
    float stop_count;
    /// <summary>
    /// Latched by alert_Enemy so its one-time work, voices and next_pt sampling, runs only on the
    /// first alert.
    /// </summary>
    bool is_Alert;
    int pet_Index = 1;
    int hid_Index = 1;
    int fak_Index = 1;
    /// <summary>
    /// Last complete-path point found by get_validPOS; it is returned again when the search is
    /// skipped or finds nothing.
    /// </summary>
    Vector3 ref_valid_POS;
    Vector3 s;
    NavMeshAgent ref_agent;
    NavMeshPath path;
    /// <summary>
    /// Spawn position captured in Start; patrol points and several retreat points are sampled
    /// around it.
    /// </summary>
    public Vector3 ref_gameObj_origin;

    /// <summary>
    /// True while the enemy is firing; makes Update face the player and lets show_Muzzle play
    /// shots.
    /// </summary>
    bool is_Shooting;
    bool focus_companion_solider = true;
    /// <summary>
    /// Set each frame by player_in_range; show_Muzzle only hurts the player while it is true.
    /// </summary>
    bool can_damage;
    public GameObject ref_muzzle;



    /// <summary>
    /// next_pt is sampled when a phase begins so it is ready as the retreat point when fake_Target
    /// runs.
    /// </summary>
    Vector3 next_pt;
    Vector3 current_pt;


    public AudioClip[] ref_audios;
    /// <summary>
    /// Target used instead of the scene's player_fake_pos for roof enemies, both for range and for
    /// chasing.
    /// </summary>
    public Transform ref_pos;
    AI AIComponent;

    /// <summary>
    /// While true, Update skips the aggressive state logic, though movement and facing still run;
    /// set when an attack step starts and cleared by start_Update.
    /// </summary>
    private bool stop_Update = false;
    private Vector3 ray_direction;

    // Use this for initialization
    void Start()
    {
        // The AI component is needed at death to unregister the NPC and stop its coroutines.
        AIComponent = gameObject.transform.GetComponent<AI>();
        ref_gameObj_origin = gameObject.transform.position;
        next_pt = new Vector3(1, 1, 1);
        set_BasicParams();
    }

    void set_BasicParams()
    {
        ref_agent = GetComponent<NavMeshAgent>();
        path = new NavMeshPath();
        ref_anim = GetComponent<Animator>();
        speed = basic_speed;
        health = 100;
        stop_count = default_stop_count;
        ref_anim = GetComponent<Animator>();
        ref_anim.Play("WalkCarryRifle1");

        // Lets the agent compute a new path if its current one becomes invalid.
        ref_agent.autoRepath = true;
    }

    static readonly int WalkCarryRifle1 = Animator.StringToHash("WalkCarryRifle1");
    static readonly int RunCarryRifle = Animator.StringToHash("RunCarryRifle");
    static readonly int ShotRifle1 = Animator.StringToHash("ShotRifle1");
    static readonly int CrouchShot_0 = Animator.StringToHash("CrouchShot 0");
    static readonly int ReloadAssaultRifle = Animator.StringToHash("ReloadAssaultRifle");
    static readonly int Idle1 = Animator.StringToHash("Idle1");
    static readonly int Death1 = Animator.StringToHash("Death1");
    static readonly int Death2 = Animator.StringToHash("Death2");


    /// <summary>
    /// Raises the scene-wide aggressive flag before the early return, so every enemy whose Update
    /// reads it turns aggressive even when this one was already alert. The first call also plays
    /// alert voices and pre-samples next_pt around the spawn point, clearing have_Path first so
    /// get_validPOS searches anew.
    /// </summary>
    public void alert_Enemy()
    {
        if (Game_Controller.Instance.ref_Scene_Controller != null)
        {
            Game_Controller.Instance.ref_Scene_Controller.EnemyAggresiveMode = true;
        }

        if (is_Alert)
        {
            return;
        }
        ref_enemyMode = enemyMode.aggressive;
        is_Alert = true;

        if (Game_Controller.Instance.ref_soundController != null)
        {
            Game_Controller.Instance.ref_soundController.play_alert_Voices();
        }
        if (have_Path)
        {
            have_Path = false;
        }
        next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
    }

    /// <summary>
    /// Called every 0.7 s by InvokeRepeating from the attack step. Each call while is_Shooting
    /// plays a shot and shows the muzzle; when the player is in range, Random.Range(0, 10) yields 0
    /// to 9 and the even half (0, 2, 4, 6, 8) deals damage, so about half the shots hit.
    /// </summary>
    void show_Muzzle()
    {
        // The repeating invoke can still be running after death; this guard keeps a dead enemy
        // from firing.
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        int y = Random.Range(0, 10);
        if (is_Shooting)
        {
            GetComponent<AudioSource>().PlayOneShot(ref_audios[0]);
            ref_muzzle.SetActive(true);

            if (can_damage && y % 2 == 0)
            {

                focus_companion_solider = false;

                // Levels 5 to 11 deal 2, level 12 and above deal 9, and lower levels deal 2; for
                // example, level 12 gives 9 per hit.
                if (Game_Controller.Instance.selected_Level > 4 && Game_Controller.Instance.selected_Level < 12)
                {
                    Game_Controller.Instance.ref_UIController.ref_FPSPlayer_component.ApplyDamage(2, null, false);
                }
                else if (Game_Controller.Instance.selected_Level >= 12)
                {
                    Game_Controller.Instance.ref_UIController.ref_FPSPlayer_component.ApplyDamage(9, null, false);
                }
                else
                {
                    Game_Controller.Instance.ref_UIController.ref_FPSPlayer_component.ApplyDamage(2, null, false);
                }
            }
        }
    }

    /// <summary>
    /// Invoked one second after fake_Target or chase_target_Again to resume the aggressive logic in
    /// Update, giving the new phase time to move off before the reach checks run again.
    /// </summary>
    void start_Update()
    {
        stop_forcefully();
        stop_Update = false;
    }

    /// <summary>
    /// Invoked 2 to 4 s after an attack starts. If still attacking, the enemy runs to next_pt,
    /// sampled near itself when the attack began, and a new next_pt is sampled around the spawn
    /// point for the following phase. Firing stops, but the repeating show_Muzzle invoke keeps
    /// running.
    /// </summary>
    void fake_Target()
    {
        stop_forcefully();
        print("I AM CALLING .......");
        is_Shooting = false;
        if (ref_enemyStatus.Equals(enemyStatus.attacking))
        {
            current_pt = next_pt;
            set_Enemy_Target(current_pt);
            have_Path = false;
            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
            ref_anim.Play("RunCarryRifle");
            can_Move = true;
            ref_enemyStatus = enemyStatus.fake_chasing;
            speed = fake_chase_speed;
        }
        Invoke("start_Update", 1);
    }

    /// <summary>
    /// Roof enemies measure to ref_pos and grounded ones to the scene's player_fake_pos; the test
    /// is strict, so exactly player_damage_Dist away is out of range.
    /// </summary>
    void player_in_range()
    {
        if (ref_enemyType.Equals(enemyType.roof))
        {
            if (Vector3.Distance(ref_pos.position, transform.position) < player_damage_Dist)
            {
                can_damage = true;
            }
            else
            {
                can_damage = false;
            }
        }
        else
        {
            if (Vector3.Distance(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position, transform.position) < player_damage_Dist)
            {
                can_damage = true;
            }
            else
            {
                can_damage = false;
            }
        }
    }

    /// <summary>
    /// LookAt rotates the whole transform, so a target above or below tilts the body.
    /// </summary>
    private void lock_Player()
    {
        transform.LookAt(Game_Controller.Instance.ref_Scene_Controller.get_Player_LookAT().position);
    }

    /// <summary>
    /// Invoked 6 or 7 s after a fake attack begins, since Random.Range with ints excludes the upper
    /// bound 8. It stops the repeating shots and, if still fake_attacking, returns to chasing the
    /// player and samples a fresh next_pt around the spawn point.
    /// </summary>
    void chase_target_Again()
    {
        stop_forcefully();

        CancelInvoke("show_Muzzle");
        is_Shooting = false;

        if (ref_enemyStatus.Equals(enemyStatus.fake_attacking))
        {
            can_Move = true;
            current_pt = next_pt;
            have_Path = false;
            next_pt = get_validPOS(ref_gameObj_origin, petroling_area);
            ref_anim.Play("RunCarryRifle");
            speed = player_chase_speed;
            ref_enemyStatus = enemyStatus.chasing;
            if (ref_enemyType.Equals(enemyType.roof))
            {
                set_Enemy_Target(ref_pos.transform.position);
            }
            else
            {
                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position);
            }
        }
        Invoke("start_Update", 1);
    }

    void FixedUpdate()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // The shared scene flag set by any alerted enemy overrides this instance's mode each
        // frame.
        if (Game_Controller.Instance.ref_Scene_Controller.EnemyAggresiveMode)
        {
            ref_enemyMode = enemyMode.aggressive;
        }


        // Range and movement are refreshed before the state logic, so a state change made below
        // reaches the agent on the next frame.
        player_in_range();
        Move_Towards_Target();
        if (is_Shooting)
        {
            lock_Player();
        }
        // Relaxed mode: pick a point around the spawn, walk there, wait default_stop_count seconds
        // within 1 unit of it, then pick another.
        if (ref_enemyMode.Equals(enemyMode.happy))
        {
            if (ref_enemyStatus.Equals(enemyStatus.idle))
            {
                ref_enemyStatus = enemyStatus.petroling;
                ref_anim.Play("WalkCarryRifle1");
                // have_Path is not cleared here, so if the latch is still set this reuses the last
                // found point.
                set_Enemy_Target(get_validPOS(ref_gameObj_origin, petroling_area));
            }
            if (Vector3.Distance(current_Target, transform.position) < 1 && ref_enemyStatus.Equals(enemyStatus.petroling))
            {
                can_Move = false;
                // Example: with default_stop_count 4 at 60 frames per second, the wait ends after
                // about 240 frames.
                stop_count -= Time.deltaTime;
                ref_anim.Play("Idle1");
                if (stop_count <= 0)
                {
                    stop_count = default_stop_count;
                    can_Move = true;
                    ref_enemyStatus = enemyStatus.petroling;
                    ref_anim.Play("WalkCarryRifle1");
                    if (have_Path)
                    {
                        have_Path = false;
                    }
                    set_Enemy_Target(get_validPOS(ref_gameObj_origin, petroling_area));
                }
            }
        }
        else if (ref_enemyMode.Equals(enemyMode.aggressive))
        {
            // Returns before the reach checks, so an attack step is not restarted while its timed
            // invokes are pending.
            if (stop_Update)
            {
                return;
            }
            // Entering aggression from patrol or idle: start chasing the player or ref_pos and
            // pre-sample next_pt around that target.
            if (ref_enemyStatus.Equals(enemyStatus.petroling) || ref_enemyStatus.Equals(enemyStatus.idle))
            {
                can_Move = true;
                speed = player_chase_speed;
                ref_anim.Play("RunCarryRifle");
                ref_enemyStatus = enemyStatus.chasing;
                if (ref_enemyType.Equals(enemyType.roof))
                {
                    set_Enemy_Target(ref_pos.transform.position);
                }
                else
                {
                    set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position);
                }
                if (have_Path)
                {
                    have_Path = false;
                }
                if (ref_enemyType.Equals(enemyType.roof))
                {
                    next_pt = get_validPOS(ref_pos.transform.position, petroling_area);
                }
                else
                {
                    next_pt = get_validPOS(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position, petroling_area);
                }
            }

            // While chasing current_Target is the player; while fake_chasing it is the retreat
            // point, so one test serves both.
            if (Vector3.Distance(current_Target, transform.position) < firing_dist)
            {
                if (ref_enemyStatus.Equals(enemyStatus.chasing))
                {
                    stop_Update = true;
                    can_Move = false;
                    ref_enemyStatus = enemyStatus.attacking;

                    if (Game_Controller.Instance.ref_soundController != null)
                    {
                        Game_Controller.Instance.ref_soundController.cage_HITSound();
                    }
                    ref_anim.Play("ShotRifle1");

                    if (have_Path)
                    {
                        have_Path = false;
                    }
                    next_pt = get_validPOS(transform.position, petroling_area);

                    is_Shooting = true;
                    // Shots start at once and repeat every 0.7 s until chase_target_Again cancels
                    // them.
                    InvokeRepeating("show_Muzzle", 0f, 0.7f);
                    Invoke("fake_Target", Random.Range(2f, 4f));
                }
                else if (ref_enemyStatus.Equals(enemyStatus.fake_chasing))
                {
                    stop_Update = true;
                    print("I am Fake Firing");
                    can_Move = false;
                    lock_Player();
                    ref_anim.Play("CrouchShot 0");

                    is_Shooting = true;

                    ref_enemyStatus = enemyStatus.fake_attacking;
                    // The fake attack plays crouch fire, reloads after 2 s, fires again 1.5 s
                    // later and chases again after 6 or 7 s.
                    Invoke("call_Reloading", 2);
                    Invoke("chase_target_Again", Random.Range(6, 8));
                }
            }
            // Re-targeting every frame makes the agent follow a moving player.
            if (ref_enemyStatus.Equals(enemyStatus.chasing))
            {
                if (ref_enemyType.Equals(enemyType.roof))
                {
                    set_Enemy_Target(ref_pos.transform.position);
                }
                else
                {
                    set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.player_fake_pos.position);
                }
            }
        }
    }

    void set_Enemy_Target(Vector3 ref_target)
    {
        current_Target = ref_target;
    }

    /// <summary>
    /// Clearing is_Shooting for the 1.5 s reload makes the still-running show_Muzzle skip its shots
    /// until fire_again sets it back.
    /// </summary>
    void call_Reloading()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        is_Shooting = false;

        GetComponent<AudioSource>().PlayOneShot(ref_audios[1]);
        ref_anim.Play("ReloadAssaultRifle");
        Invoke("fire_again", 1.5f);
    }
    void fire_again()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        is_Shooting = true;
        ref_anim.Play("ShotRifle1");
    }



    /// <summary>
    /// Acts only once the status is death: halts the agent and clears can_Move so later movement
    /// calls leave it stopped.
    /// </summary>
    void stop_forcefully()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 40;
                ref_agent.speed = 0;
                ref_agent.Stop();
                can_Move = false;
            }
            return;
        }
    }
    /// <summary>
    /// Runs every frame, reapplying speed and destination while moving with acceleration 20;
    /// stopping sets speed 0 with acceleration 40.
    /// </summary>
    void Move_Towards_Target()
    {
        stop_forcefully();
        if (can_Move)
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 20;
                ref_agent.speed = speed;
                ref_agent.Resume();
                ref_agent.SetDestination(current_Target);
            }
        }
        else
        {
            if (ref_agent != null)
            {
                ref_agent.acceleration = 40;
                ref_agent.speed = 0;
                ref_agent.Stop();
                can_Move = false;
            }
        }
    }

    public void generate_blood(Transform ref_hitPT)
    {
    }
    /// <summary>
    /// Example: health 100, anger_Threshold 80 and Damage 25 leave 75, below 80, so the enemy is
    /// alerted; the death sequence runs once health reaches 0 or less.
    /// </summary>
    public void ApplyDamage(float Damage)
    {
        print("Robin damage is " + Damage);
        health -= Damage;

        if (health < anger_Threshold && !is_Alert)
        {
            alert_Enemy();
        }

        if (health <= 0)
        {
            emeyDied();
        }
    }

    /// <summary>
    /// The status becomes death only near the end, so the stop_forcefully call here does not halt
    /// the agent yet; clearing can_Move lets the next Move_Towards_Target stop it. Random.Range(0,
    /// 10) picks Death1 or Death2 about evenly, and the object is destroyed 3 s later.
    /// </summary>
    void emeyDied()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }

        AIComponent.NPCRegistryComponent.UnregisterNPC(AIComponent);
        AIComponent.StopAllCoroutines();
        stop_forcefully();
        is_Shooting = false;
        can_Move = false;
        if (Game_Controller.Instance.ref_soundController != null)
        {
            Game_Controller.Instance.ref_soundController.playDeathVoice();
        }
        Game_Controller.Instance.ref_Scene_Controller.enemie_Died();
        int n = Random.Range(0, 10);
        if (n % 2 == 0)
        {
            ref_anim.Play("Death1");
        }
        else
        {
            ref_anim.Play("Death2");
        }
        gameObject.tag = "Untagged";
        ref_enemyStatus = enemyStatus.death;
        Destroy(gameObject, 3.0f);
    }
    bool have_Path;
    /// <summary>
    /// Samples up to 1000 random points within range of ref_origin until one has a complete NavMesh
    /// path. It returns at once with the last point if have_Path is already true, and keeps the
    /// last point if no reachable point is found.
    /// </summary>
    Vector3 get_validPOS(Vector3 ref_origin, float range)
    {
        for (int tries = 0; !have_Path && tries < 1000; tries++)
        {
            NavMeshHit hit;

            // Example: range 10 around (0, 0, 0) with a unit-sphere sample of (0.3, -0.1, 0.5)
            // gives (3, -1, 5); SamplePosition then looks for the nearest NavMesh point within 1
            // unit, and a miss still uses a try.
            Vector3 randomDirection = range * Random.insideUnitSphere + ref_origin;

            if (NavMesh.SamplePosition(randomDirection, out hit, 1, NavMesh.AllAreas)) //Real sample position 
            {
                if (ref_agent.CalculatePath(hit.position, path))
                {
                    switch (path.status)
                    {
                        case NavMeshPathStatus.PathComplete:
                            ref_valid_POS = hit.position;
                            have_Path = true;
                            break;
                        case NavMeshPathStatus.PathPartial:
                            Debug.Log("Partial");
                            break;
                        case NavMeshPathStatus.PathInvalid:
                            Debug.Log("Invalid");
                            break;
                    }

                }
            }
        }


        return ref_valid_POS;
    }

    public enum enemyMode
    {
        none,
        happy,
        aggressive
    }
    /// <summary>
    /// death is terminal: emeyDied checks it so the death sequence runs once, and the shooting
    /// callbacks return early on it.
    /// </summary>
    public enum enemyStatus
    {
        none,
        idle,
        petroling,
        chasing,
        attacking,
        fake_chasing,
        fake_attacking,
        hiding,
        death
    }

    /// <summary>
    /// roof enemies target ref_pos; grounded ones target the scene's player_fake_pos.
    /// </summary>
    public enum enemyType
    {
        grounded,
        roof
    }
}
