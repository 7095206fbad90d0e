/*
 * Fireball pickup that arms the collector's FireProjectile and adds one shot of ammo.
 */
using UnityEngine;

public class PowerUpFireBall : Collectable {
    public GameObject projectilePrefab;

    public int itemID = 1;

  

    /// <summary>
    /// No base call is made, so the pickup sound does not play.
    /// </summary>
    protected override void OnCollect( GameObject target )
    {
        FireProjectile projectileObject = target.GetComponent<FireProjectile>();
        projectileObject.projectilePrefab = projectilePrefab;

        UIManager.myFireBalls++;
    }
}
