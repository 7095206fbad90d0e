/*
 * Pickup base class. When a collider with targetTag enters the trigger, OnCollect runs first, then
 * the object destroys itself; subclasses override OnCollect to add their effect.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    public AudioClip pickUpSound;
    public string targetTag = "Player";
    void OnTriggerEnter2D( Collider2D target )
    {
        if ( target.gameObject.tag == targetTag )
        {
            OnCollect(target.gameObject );
            OnDestroy();
        }
    }

    protected virtual void OnCollect(GameObject target )
    {

        // The sound plays at a fixed point, so it is still heard after the pickup is destroyed.
        if ( pickUpSound )
            AudioSource.PlayClipAtPoint( pickUpSound, transform.position );
    }

    protected virtual void OnDestroy()
    {
        Destroy( gameObject );
    }
}
