/*
 * Tracks an enemy's health and passes damage, death and alert events to the other enemy components
 * on the same object. Every damage source runs through damage_is. It subtracts health, spawns
 * blood, and then either plays a hit reaction or, once health reaches zero, runs died_actions.
 * Death releases positions held by the movement and attacking components, lowers the shared alarm
 * count, retags the object, asks the wave manager to check waves and destroys the object after a
 * delay. is_dead blocks any later damage.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_damage : HealthManager
{
    bool state_is;
    [HideInInspector]
    public bool is_dead;
    NavMeshAgent navmesh;
    int health_value = 100;
    int spwn_id_is;
    GameObject player;
    public GameObject blood_prefab;
    public GameObject explosion_prefeb;
    public GameObject barrel_explosion;

    public Animator animator;
    [HideInInspector]
    public Ray ray;
    [HideInInspector]
    public int[] parts;
    [HideInInspector]
    public int text_no;
    public float ragdoll_force_value = 20;

    bool once_call = true;

    // Use this for initialization
    void Start()
    {
        // Health scales with level and replaces the default of 100; at level 3 it becomes 60.
        health_value = 20 * GameManager.level_no;

        animator = GetComponentInChildren<Animator>();
        navmesh = GetComponent<NavMeshAgent>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void TakeDamage(Vector3 location, Vector3 direction, float damage)
    {
        // Only the damage amount is used; location and direction are ignored.
        damage_is(damage);
    }

    public void damage_is(float damage_done)
    {
        // The music switch runs on every hit, even after death, because it comes before the
        // is_dead check.
        if (ingame_music.is_alarm == false)
        {
            if (GameObject.FindGameObjectWithTag("ingame_music") != null)
            {
                GameObject.FindGameObjectWithTag("ingame_music").SendMessage("change_music");
            }
        }

        if (is_dead == false)
        {
            // The cast drops any fraction, so 9.7 damage removes 9 health.
            health_value -= (int)damage_done;

            Instantiate(blood_prefab, transform.position, Quaternion.identity);
            if (health_value <= 0)
            {
                is_dead = true;

                if (this.gameObject.GetComponent<Parachute>() != null)
                {
                    this.gameObject.GetComponent<Parachute>().rotate_para();
                }


                // The player's count is decreased once, and removing the collider stops this enemy
                // from being hit again.
                if (once_call == true)
                {
                    once_call = false;
                    player.SendMessage("DecreaseCount");
                    Destroy(GetComponent<Collider>());
                }

                died_actions();
            }
            else
            {


                // A hit reaction plays only on components that are present and active.
                if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)
                {
                    GetComponent<enemy_movement2>().hit_play_2();
                }
                if (GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
                {
                    GetComponent<enemy_attacking_1>().play_hit_2();
                }
            }
            
        }
    }

    public void died_actions()
    {
        if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)
        {
            GetComponent<enemy_movement2>().release_position();
            GetComponent<enemy_movement2>().enabled = false;
        }

        if (GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
        {
            GetComponent<enemy_attacking_1>().release_position();

        }

        // The alarm count drops for an alarmed attacker even when that component is disabled.
        if (GetComponent<enemy_attacking_1>() != null)
        {
            if (GetComponent<enemy_attacking_1>().i_am_alarmed == true)
            {
                enemy_alarm_manager.enemy_alarmed--;
            }
        }

        animator.SetBool("Dead2", true);
        // The tag changes before the wave check runs, so the check sees this soldier already
        // retagged.
        this.gameObject.tag = "dead_soldier";
        // This line needs an object tagged "env" that has a Wave_manager.
        GameObject.FindGameObjectWithTag("env").GetComponent<Wave_manager>().check_for_waves();
        GameManager.soldier_killed++;

        if (GameObject.FindGameObjectWithTag("interactive_sound") != null)
        {
            GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_enemy_hit_sound");
        }

        destroy_me();
    }

    public void destroy_me()
    {
        // The object stays in the scene for 2.5 seconds after death, while the Dead2 animation
        // plays.
        Destroy(this.gameObject, 2.5f);

    }


    public void die_with_barrel_explosion()
    {
        // 1000 damage kills outright while level_no is at most 50, since 20 × 50 = 1000.
        damage_is(1000);
    }

    public void die_with_building()
    {
        damage_is(1000);
    }

    public void die_with_air_strike()
    {
        damage_is(1000);
        // The explosion spawns even if the enemy was already dead.
        Instantiate(explosion_prefeb, transform.position, Quaternion.identity);
    }

    public void start_shooting()
    {
        if (GetComponent<enemy_movement1>() != null)
        {
            GetComponent<enemy_movement1>().start_firing();
            animator.SetBool("scared_run", true);
        }

        if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)
        {
            GetComponent<enemy_movement2>().start_action();
        }

        if (GetComponent<enemy_movement_tower>() != null && GetComponent<enemy_movement_tower>().isActiveAndEnabled)
        {
            // A tower enemy on a parachute skips start_action; the earlier blocks have already
            // run.
            if (GetComponent<enemy_movement_tower>().is_para == true)
                return;
            GetComponent<enemy_movement_tower>().start_action();
        }
    }

    public void my_spawn_id()
    {
    }

    public void golden_shot_stop_navmesh_agent()
    {
        // Only movement components that are present and active are stopped.
        if (GetComponent<enemy_movement2>() != null && GetComponent<enemy_movement2>().isActiveAndEnabled)
        {
            GetComponent<enemy_movement2>().stop_movement();
        }

        if (GetComponent<enemy_attacking_1>() != null && GetComponent<enemy_attacking_1>().isActiveAndEnabled)
        {
            GetComponent<enemy_attacking_1>().stop_movement();
        }
    }
}
