/*
 * Enemy that moves with a NavMeshAgent. It heads for the Player while the Player is inside its 2D
 * trigger, and otherwise toward a patrol point. The trigger callbacks set isRange and the
 * animator's isRange flag. Update chooses the destination each frame, and a one-second coroutine
 * picks a new random patrol point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UIElements;

public class Deneme3 : MonoBehaviour
{
    Vector3 player;
    bool isRange;
    public Animator animator;
    public float speed = 5f;
    public Transform move;
    private Vector3 direction;
    public List<Transform> patrolPoints = new List<Transform>();
    private bool running;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // Random.Range with ints excludes the upper bound, so with three points the index is 0, 1
        // or 2. An empty list makes this index fail.
        move = patrolPoints[Random.Range(0, patrolPoints.Count)];
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is forced back to identity each frame, which undoes any rotation applied since
        // the last frame.
        transform.rotation = Quaternion.Euler(Vector3.zero);
        if (isRange)
        {
            // player holds the position read at the end of the previous Update, so the chase
            // target lags one frame.
            agent.SetDestination(player);
        }
        else
        {
            agent.SetDestination(move.position);
        }
        // running stays true until the coroutine finishes, so only one re-pick is pending at a
        // time.
        if (!running)
            StartCoroutine(changeDirection());

        player = GameObject.FindGameObjectWithTag("Player").transform.position;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (collision.gameObject.CompareTag("Player"))
        {
            isRange = true;
            animator.SetBool("isRange", true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision) 
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            isRange = false;
            animator.SetBool("isRange", false);
        }
    }

    IEnumerator changeDirection()
    {
        running = true;
        yield return new WaitForSeconds(1f);
        move = patrolPoints[Random.Range(0, patrolPoints.Count)];
        running = false;
    }
    public GameObject playerRef;
    private NavMeshAgent agent;
}
