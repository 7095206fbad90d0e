using UnityEngine;

/// <summary>
/// Spawns fireballs when the shared fire flag is set, the cooldown has passed and ammo remains.
/// </summary>
public class FireProjectile : AbstractBehaviour  {

	public GameObject projectilePrefab;
	private float timeElapsed = 0;
	public float shootDelay= 0.5f;

	void Update () {

			// The cooldown timer only advances while a prefab is assigned, which is normally done
			// by a fireball pickup.
			if (projectilePrefab != null)
			{
			if (ManagePlayer.canfire && timeElapsed > shootDelay && UIManager.myFireBalls > 0)
				{
				CreateProjectile(transform.position);
				timeElapsed = 0;
				// The fire request is consumed, so each request fires at most one shot.
				ManagePlayer.canfire = false;
				}
			
			 timeElapsed += Time.deltaTime;
			}

	}

	void CreateProjectile(Vector2 pos)
	{
	GameObject go = (GameObject)Instantiate(projectilePrefab, pos, Quaternion.identity);
	// Copying the shooter's scale lets FireBall's Start read the facing direction from its x sign.
	go.transform.localScale = transform.localScale;
	UIManager.myFireBalls--;
	}

}
