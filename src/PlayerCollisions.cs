/*
 * Kills the player on contact with objects tagged "Enemy" or "Spike".
 */
using UnityEngine;


public class PlayerCollisions : MonoBehaviour
{
    CollisionState collisionState;
    Animator animator;

    void Awake()
    {
        collisionState = GetComponent<CollisionState>();
        animator = GetComponent<Animator>();

    }


    void OnCollisionEnter2D(Collision2D target)
    {
        if (target.gameObject.tag == "Enemy")
        {

            animator.SetBool("isdead", true);
            // The shared flag tells the UI the player died, and the Animator flag plays the death
            // animation.
            UIManager.bPlayerIsDead = true;          

        }

        if (target.gameObject.tag == "Spike")
        {

            animator.SetBool("isdead", true);
            UIManager.bPlayerIsDead = true;

        }
    }
}
