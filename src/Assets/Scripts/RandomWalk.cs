/*
 * Makes a Rigidbody2D wander. A one-second coroutine picks a new direction, and Update adds that
 * direction to the velocity each frame. The running flag keeps a single coroutine pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomWalk : MonoBehaviour
{
    public Vector3 direction = Vector3.up;
    public float speed;
    private bool running;
    private Vector3 destination;
    private Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (!running)
            StartCoroutine(changeDirection());

        // direction is added to the velocity rather than assigned, so speed builds up: keeping
        // (1,-1) for one second adds about (1,-1).
        rb.velocity += new Vector2 (direction.x,direction.y) * Time.deltaTime;
    }
    public void move()
    {

    }
    IEnumerator changeDirection()
    {
        running = true;
        yield return new WaitForSeconds(1f);
        // Integer Random.Range excludes 2, so each component is -1, 0 or 1.
        direction.x = Random.Range(-1,2);
        direction.y = Random.Range(-1,2);
        running = false;
    }
}
