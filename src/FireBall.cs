/*
 * Projectile that flies horizontally and removes itself on contact. Hitting an object tagged
 * targetTag also sets that object's Animator "destroyed" parameter to 1, which plays the enemy's
 * destruction effect.
 */
using UnityEngine;

public class FireBall : MonoBehaviour 
{
    Rigidbody2D body2d;
    public string targetTag = "Enemy";
    /// <summary>
    /// A collision with an object on this layer removes only the fireball.
    /// </summary>
    public int targetLayer = 9;
    public Vector2 initialVelocity = new Vector2(100, 0);

    void Awake () 
    {
        body2d = GetComponent<Rigidbody2D>();
    }
	
	void Start () 
    {       
        // The spawner's facing sign flips the direction; for example, localScale.x of -1 gives an
        // x velocity of -100.
        float xVelo = initialVelocity.x * transform.localScale.x ;
        body2d.velocity = new Vector2(xVelo, initialVelocity.y );
    }

     void OnCollisionEnter2D(Collision2D target)
    {

        if (target.gameObject.tag == targetTag)
        {
            Debug.Log("MYTEST3");
            // The hit object must have an Animator, or this lookup yields nothing to set.
            Animator anim = target.gameObject.GetComponent<Animator>();
            anim.SetInteger("destroyed", 1);
            OnMyDestroy( gameObject );
     
            
        }
        else if(target.gameObject.layer == targetLayer)
        {
            OnMyDestroy(gameObject);
        }

    }

    void OnMyDestroy(GameObject obj)
    {
        Destroy(obj);
    }



}
