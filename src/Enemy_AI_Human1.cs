/*
 * Runs a simpler NavMeshAgent enemy on the same mode and status machine: within ref_Alert_Range of
 * the player's hit point it turns aggressive, otherwise it patrols points sampled around its own
 * current position. Aggressive enemies chase the player, stop and shoot on reaching
 * attacking_Dist, then through timed invokes run to a sampled point, shoot again and resume the
 * chase. Update advances the state first and calls Move_Towards_Target last, so a change takes
 * effect in the same frame. RandomPoint supplies reachable points through ref_valid_POS.
 */
using UnityEngine;

public class Enemy_AI_Human1 : MonoBehaviour
{

    public float health;
    public float anger_Threshold;
    [HideInInspector]
    public float damgae_per_Bullet;
    public float damgae_per_hit;
    [HideInInspector]
    public bool can_Move = true;
    /// <summary>
    /// How close current_Target must be before an attack or fake attack begins.
    /// </summary>
    public float attacking_Dist;
    public float basic_speed, player_chase_speed, fake_chase_speed;
    float speed;
    Animator ref_anim;
    CharacterController controller;
    Vector3 current_Target;


    public enemyStatus ref_enemyStatus;
    public enemyMode ref_enemyMode;
    [HideInInspector]
    public Transform[] ref_Petroling_POS;
    [HideInInspector]
    public Transform[] ref_Hiding_POS;
    [HideInInspector]
    public Transform[] ref_Fake_Targets_POS;
    float stop_count;
    bool is_Alert;
    int pet_Index = 1;
    int hid_Index = 1;
    int fak_Index = 1;
    Vector3 ref_valid_POS;
    Vector3 s;

    NavMeshAgent ref_agent;
    NavMeshPath path;

    /// <summary>
    /// Holds this enemy's own GameObject, so sampling centred on it follows the enemy's current
    /// position, not the spawn point.
    /// </summary>
    GameObject ref_gameObj_origin;
    /// <summary>
    /// Distance to the player's hit point below which Update alerts the enemy, checked every frame.
    /// </summary>
    public float ref_Alert_Range;
    int counter_enemy;
    /// <summary>
    /// Radius RandomPoint samples within.
    /// </summary>
    public float range = 30;
    public float default_stop_count = 4.0f;

    // Use this for initialization
    void Start()
    {
        ref_gameObj_origin = gameObject;
        set_BasicParams();
    }

    /// <summary>
    /// On success returns ref_valid_POS, which RandomPoint set to the complete-path point; on
    /// failure returns the enemy's current position, so a patrolling enemy is already within 1 unit
    /// and starts its wait at once.
    /// </summary>
    Vector3 get_calculated_Pt(GameObject ref_Center_PT)
    {
        Vector3 pt;


        if (RandomPoint(ref_Center_PT.transform.position, range, out pt))
        {
            return ref_valid_POS;
        }
        return ref_gameObj_origin.transform.position;
    }

    void set_BasicParams()
    {
        ref_agent = GetComponent<NavMeshAgent>();
        path = new NavMeshPath();

        ref_anim = GetComponent<Animator>();
        speed = basic_speed;
        // Starting health is forced to 100 regardless of the inspector value.
        health = 100;
        stop_count = default_stop_count;
        ref_anim = GetComponent<Animator>();
        ref_anim.Play("WalkCarryRifle1");

        controller = GetComponent<CharacterController>();
    }

    Transform get_FakePOS()
    {
        Transform pt = ref_Fake_Targets_POS[fak_Index];
        fak_Index++;
        if (fak_Index >= ref_Fake_Targets_POS.Length)
        {
            fak_Index = 1;
        }
        return pt;
    }
    Transform get_PetrolingPOS()
    {
        Transform pt = ref_Petroling_POS[pet_Index];
        pet_Index++;
        if (pet_Index >= ref_Petroling_POS.Length)
        {
            pet_Index = 1;
        }
        return pt;
    }

    Transform get_HidingPOS()
    {
        Transform pt = ref_Hiding_POS[hid_Index];
        hid_Index++;
        if (hid_Index >= ref_Hiding_POS.Length)
        {
            hid_Index = 1;
        }
        return pt;
    }


    /// <summary>
    /// Only switches this instance to aggressive; Update calls it every frame the player is in
    /// range, and the is_Alert latch makes the switch happen once.
    /// </summary>
    public void alert_Enemy()
    {
        if (is_Alert)
        {
            return;
        }
        ref_enemyMode = enemyMode.aggressive;
        is_Alert = true;
    }
    /// <summary>
    /// Invoked 4 s after an attack starts; if still attacking, runs at fake_chase_speed to a point
    /// sampled within range of the enemy's current position.
    /// </summary>
    void fake_Target()
    {
        if (ref_enemyStatus.Equals(enemyStatus.attacking))
        {
            ref_anim.Play("RunCarryRifle");
            can_Move = true;
            ref_enemyStatus = enemyStatus.fake_chasing;
            set_Enemy_Target(get_calculated_Pt(ref_gameObj_origin));
            speed = fake_chase_speed;
        }
    }
    /// <summary>
    /// Invoked 4 s after a fake attack begins; if still fake_attacking, goes back to chasing the
    /// player's hit point.
    /// </summary>
    void chase_target_Again()
    {
        if (ref_enemyStatus.Equals(enemyStatus.fake_attacking))
        {
            can_Move = true;
            ref_anim.Play("RunCarryRifle");
            speed = player_chase_speed;
            ref_enemyStatus = enemyStatus.chasing;
            set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position, transform.position) < ref_Alert_Range)
        {
            alert_Enemy();
        }

        if (ref_enemyMode.Equals(enemyMode.happy))
        {
            if (ref_enemyStatus.Equals(enemyStatus.idle))
            {
                ref_enemyStatus = enemyStatus.petroling;
                ref_anim.Play("WalkCarryRifle1");
                set_Enemy_Target(get_calculated_Pt(ref_gameObj_origin));
            }
            // Patrol wait: within 1 unit of the target the enemy halts and counts down
            // default_stop_count seconds before sampling the next point.
            if (Vector3.Distance(current_Target, transform.position) < 1 && ref_enemyStatus.Equals(enemyStatus.petroling))
            {
                can_Move = false;
                stop_count -= Time.deltaTime;
                ref_anim.Play("Idle1");
                if (stop_count <= 0)
                {
                    stop_count = default_stop_count;
                    can_Move = true;
                    ref_enemyStatus = enemyStatus.petroling;
                    ref_anim.Play("WalkCarryRifle1");
                    set_Enemy_Target(get_calculated_Pt(ref_gameObj_origin));
                }
            }
        }
        else if (ref_enemyMode.Equals(enemyMode.aggressive))
        {
            if (ref_enemyStatus.Equals(enemyStatus.petroling) || ref_enemyStatus.Equals(enemyStatus.idle))
            {
                can_Move = true;
                speed = player_chase_speed;
                ref_anim.Play("RunCarryRifle");
                ref_enemyStatus = enemyStatus.chasing;

                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }


            // During chasing current_Target is the player and during fake_chasing it is the
            // sampled point, so one distance test serves both.
            if (Vector3.Distance(current_Target, transform.position) < attacking_Dist)
            {
                if (ref_enemyStatus.Equals(enemyStatus.chasing))
                {
                    // ResetPath clears the agent's route, and can_Move false keeps
                    // Move_Towards_Target from setting a new one while attacking.
                    ref_agent.ResetPath();
                    can_Move = false;
                    ref_enemyStatus = enemyStatus.attacking;

                    if (Game_Controller.Instance.ref_soundController != null)
                    {
                        Game_Controller.Instance.ref_soundController.cage_HITSound();
                    }
                    ref_anim.Play("ShotRifle1");
                    Debug.Log("hellos");
                    Invoke("fake_Target", 4f);
                }
                else if (ref_enemyStatus.Equals(enemyStatus.fake_chasing))
                {
                    can_Move = false;
                    ref_anim.Play("ShotRifle1");

                    ref_enemyStatus = enemyStatus.fake_attacking;
                    Invoke("chase_target_Again", 4f);
                }
            }
            // Re-targeting each frame keeps the chase on a moving player.
            if (ref_enemyStatus.Equals(enemyStatus.chasing))
            {
                set_Enemy_Target(Game_Controller.Instance.ref_Scene_Controller.get_Player_hit_PT().position);
            }
        }
        // Runs after the state logic, so this frame's target and can_Move take effect immediately.
        Move_Towards_Target();
    }

    void set_Enemy_Target(Vector3 ref_target)
    {
        current_Target = ref_target;
    }


    /// <summary>
    /// Moving uses acceleration 40 at the current speed; stopping sets speed 0 with acceleration
    /// 90.
    /// </summary>
    void Move_Towards_Target()
    {
        if (can_Move)
        {
            ref_agent.acceleration = 40;
            ref_agent.speed = speed;
            ref_agent.Resume();
            ref_agent.SetDestination(current_Target);
        }
        else
        {
            ref_agent.acceleration = 90;
            ref_agent.speed = 0;
            ref_agent.Stop();
            can_Move = false;
        }
    }
    /// <summary>
    /// Ignored after death. Example: health 100, anger_Threshold 50 and Damage 60 leave 40, below
    /// 50, so the enemy turns aggressive; a further 40 brings it to 0 and runs emeyDied.
    /// </summary>
    public void ApplyDamage(int Damage)
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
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
    /// Marking death first makes later ApplyDamage and emeyDied calls return early; the object is
    /// removed 5 s later.
    /// </summary>
    void emeyDied()
    {
        if (ref_enemyStatus.Equals(enemyStatus.death))
        {
            return;
        }
        can_Move = false;
        ref_enemyStatus = enemyStatus.death;
        ref_anim.Play("death");
        Game_Controller.Instance.ref_Scene_Controller.enemie_Died();
        counter_enemy++;
        Destroy(gameObject, 5.0f);
    }
    public int hit_for_path = 20;
    /// <summary>
    /// Tries hit_for_path random samples and stops at the first complete path; partial and invalid
    /// paths count as tries.
    /// </summary>
    bool RandomPoint(Vector3 center, float range, out Vector3 result)
    {
        // Each pass draws a point up to range away; SamplePosition snaps it to the NavMesh within
        // 2 units, and a failed snap still uses a try. Example: with hit_for_path 20 and no
        // reachable point, 20 samples are made and false is returned.
        for (int i = 0; i < hit_for_path; i++)
        {
            Vector3 randomPoint = center + Random.insideUnitSphere * range; //random point in a sphere 
            NavMeshHit hit;
            //Real sample position 
            if (NavMesh.SamplePosition(randomPoint, out hit, 2, NavMesh.AllAreas))
            {
                Debug.Log("iteration are" + hit_for_path);

                result = hit.position;
                // ref_valid_POS is written before the path check, so after a failed search it may
                // hold a point without a complete path; get_calculated_Pt reads it only when true
                // is returned.
                ref_valid_POS = result;
                if (ref_agent.CalculatePath(ref_valid_POS, path))
                {
                    switch (path.status)
                    {
                        case NavMeshPathStatus.PathComplete:
                            result = hit.position;
                            ref_valid_POS = result;
                            Debug.Log("Robin Selected path is " + ref_agent.CalculatePath(ref_valid_POS, ref_agent.path));

                            return true;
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
        // On failure result is zero; get_calculated_Pt decides by the return value and uses its
        // own fallback.
        result = Vector3.zero;
        return false;
    }



    public enum enemyMode
    {
        none,
        happy,
        aggressive
    }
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


}
