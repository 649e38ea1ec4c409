/*
 * Gives an object a cone-shaped view and moves it toward the Player while the Player is seen. A
 * coroutine started in Start runs the view check every 0.2 seconds and writes CanSeePlayer. Update
 * reads that flag each frame to step toward the Player's last known position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GorusAlani : MonoBehaviour
{
    public float speed = 5f;
    public float radius = 5f;
    [Range(1, 360)]
    public float angle = 45f;
    Vector2 player;
    public LayerMask targetLayer;
    public LayerMask obstructionLayer;
    public GameObject playerRef;
    public bool CanSeePlayer { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        playerRef = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(FOVcheck());
    }
    private IEnumerator FOVcheck()
    {
        WaitForSeconds wait = new WaitForSeconds(0.2f);
        while (true) 
        {
            yield return wait;
            FOV();
        }
    }
    private void FOV() 
    {
        // Only the first collider found in the circle is tested, and any others on targetLayer are
        // ignored.
        Collider2D[] rangeChecks = Physics2D.OverlapCircleAll(transform.position, radius, targetLayer);

        if (rangeChecks.Length != 0)
        {
            Transform target = rangeChecks[0].transform;
            Vector2 directionToTarget = (target.position - transform.position).normalized;

            // The cone is centred on transform.up and spans angle degrees, so with angle 45 the
            // target must lie within 22.5 degrees of up.
            if (Vector2.Angle(transform.up, directionToTarget) < angle / 2)
            {
                float distanceToTarget = Vector2.Distance(transform.position, target.position);
                // The ray stops at the target's distance, so only obstructions between this object
                // and the target block sight.
                if (!Physics2D.Raycast(transform.position, directionToTarget, distanceToTarget, obstructionLayer))
                { 
                    CanSeePlayer = true;
                }
                else
                { 
                    CanSeePlayer = false; 
                }
            }
            else
            {
                CanSeePlayer = false;
            }
        }
        else if (CanSeePlayer)
        { 
            // With nothing in range, the flag ends false.
            CanSeePlayer = false;
        }
    }
    /// <summary>
    /// Turns an angle, offset by eulerY, into a unit vector measured clockwise from +y: 0 gives
    /// (0,1) and 90 gives (1,0).
    /// </summary>
    private Vector2 DirectionFromAngle(float eulerY, float angleInDegrees) 
    {
        angleInDegrees += eulerY;
       
        return new Vector2(Mathf.Sin(angleInDegrees * Mathf.Deg2Rad), Mathf.Cos(angleInDegrees * Mathf.Deg2Rad));
    }
    private void OnTriggerStay2D(Collider2D collision) 
    {
    }
    void Update()
    {
        // MoveTowards moves at most speed*deltaTime per frame and never overshoots the target.
        if(CanSeePlayer)
            transform.position = Vector3.MoveTowards(transform.position, player, speed * Time.deltaTime);
        

        player = GameObject.FindGameObjectWithTag("Player").transform.position;
    }
}
