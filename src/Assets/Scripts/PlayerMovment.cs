/*
 * Player controller. Update reads raw input axes and sets the animator's direction flags, and
 * FixedUpdate moves the Rigidbody2D by that input scaled by moveSpeed. Inventory changes moveSpeed
 * during a boost.
 */
using UnityEngine;

public class PlayerMovment : MonoBehaviour
{
    public float moveSpeed = 5f;
    public Rigidbody2D rb;
    
    Vector2 movement;

    public Animator animator;
    // Update is called once per frame
    void Update()
    {
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical");
        // ifUp and ifDown are cleared together only when there is no vertical input.
        if (movement.y > 0)
        {
            animator.SetBool("ifUp", true);  
        }
        else if (movement.y < 0) {
            animator.SetBool("ifDown", true);
        } else
        {
            animator.SetBool("ifUp", false);
            animator.SetBool("ifDown", false);
        }
        // isHorizontal is true only for rightward input.
        if (movement.x > 0)
        {
            animator.SetBool("isHorizontal", true);
        }
        else if (movement.x < 0)
        {
            animator.SetBool("isHorizontal", false);
        }else
        {
            animator.SetBool("isHorizontal", false);

        }
    }
    private void FixedUpdate()
    {
        // movement is not normalized, so diagonal input (1,1) at moveSpeed 5 covers about 7.07
        // units per second instead of 5.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
       
    }
    

}
