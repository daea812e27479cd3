/*
 * Drives one ghost's NavMeshAgent. It patrols a waypoint list, skipping any waypoint that one of
 * three other ghosts is heading for, until a forward raycast hits the player. From then on it
 * chases the player, or flees while the super pellet manager says ghosts can be killed. Speed is
 * capped at 30 and forced to 30 in level-256 play.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavMeshMovement : MonoBehaviour
{
    [SerializeField] private Transform Player;
    [SerializeField] private NavMeshAgent agent;
    [SerializeField] private float distance = 100f;

    private GameObject LevelManage;
    [SerializeField] private NavMeshMovement OpposingNM1, OpposingNM2, OpposingNM3;

    [SerializeField] private Transform[] Waypoints;
    private int currentWaypoint;
    /// <summary>
    /// CanKill and CanBeKilled are always opposite, copied from the super pellet manager each
    /// frame.
    /// </summary>
    private bool CanKill = true;
    /// <summary>
    /// Nothing in this class sets isPatrolling back to true, so once the player is seen the ghost
    /// stops patrolling for good.
    /// </summary>
    private bool isPatrolling = true;
    private bool CanBeKilled;

    [SerializeField] private SuperPelletManager SP;
    private LevelManager LM;

    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player").transform;
        CheckManager();

        agent.destination = Waypoints[currentWaypoint].position;
    }

    // Update is called once per frame
    void Update()
    {
        // Assigns and tests in one step; a missing object converts to false.
        if (LevelManage = GameObject.Find("256Manager"))
        {
            if (LM.PlayOn256)
            {
                GetComponent<NavMeshAgent>().speed = 30;
            }
        }

        SpeedAdjuster();
        SuperPelletCheck();
        PlayerDetection();
        CompareWaypoint();
        States();
    }

    private void CheckManager()
    {
        if (GameObject.Find("256Manager") != null)
        {
            LevelManage = GameObject.Find("256Manager").gameObject;
        }
        if (LevelManage != null)
        {
            LM = LevelManage.GetComponent<LevelManager>();
        }
    }

    private void SpeedAdjuster()
    {
        if (GetComponent<NavMeshAgent>().speed >= 30)
        {
            GetComponent<NavMeshAgent>().speed = 30;
        }
    }
    private void SuperPelletCheck()
    {
        if (SP.CanKillGhosts)
        { CanBeKilled = true; CanKill = false; }
        else { CanBeKilled = false; CanKill = true; }
    }
    void PlayerDetection()
    {
        // Only the first thing hit counts, so a wall between the ghost and the player blocks
        // detection.
        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, distance))
        {
            Debug.DrawRay(transform.position, transform.forward * distance, Color.yellow);
            if (hit.transform.tag == "Player")
            {
                isPatrolling = false;
            }
        }
    }

    private void CompareWaypoint()
    {
        // If another ghost targets the same index, this moves to the next one, wrapping with the
        // modulo: with 4 waypoints, index 3 becomes 0.
        if (OpposingNM1.currentWaypoint == currentWaypoint || OpposingNM2.currentWaypoint == currentWaypoint || OpposingNM3.currentWaypoint == currentWaypoint)
        {
            currentWaypoint = (currentWaypoint + 1) % Waypoints.Length;
            agent.destination = Waypoints[currentWaypoint].position;
        }
    }

    private void States()
    {
        if (isPatrolling)
        {
            if (!agent.pathPending)
            {
                if (agent.remainingDistance <= agent.stoppingDistance)
                {
                    // Counts as arrived once the path is computed, the remaining distance is
                    // within stopping distance, and the agent has no path or has stopped.
                    if (!agent.hasPath || agent.velocity.sqrMagnitude == 0f)
                    {
                        currentWaypoint++;
                        if (OpposingNM1.currentWaypoint == currentWaypoint || OpposingNM2.currentWaypoint == currentWaypoint || OpposingNM3.currentWaypoint == currentWaypoint)
                        {
                            currentWaypoint = (currentWaypoint + 1) % Waypoints.Length;
                        }
                        else
                        {
                            // Wraps past the end: with 4 waypoints, reaching index 4 restarts at
                            // 0.
                            if (currentWaypoint >= Waypoints.Length)
                            {
                                currentWaypoint = 0;
                            }
                        }
                        agent.destination = Waypoints[currentWaypoint].position;
                    }
                }
            }
        }
        
        if (!isPatrolling)
        {
            if (CanKill)
            {
                agent.SetDestination(Player.position);
            }
            else if (CanBeKilled)
            {
                // Fleeing targets the player's position mirrored through the world origin, so a
                // player at (10, 0, 5) sends the ghost toward (-10, 0, -5).
                agent.SetDestination(-Player.position);
            }
        }
    }
}
