/*
 * Handles bullet hits on an enemy car: a raycast hit plays audio before the base handling, and a
 * collision with a "Bullet"-tagged object stops the car's movement, spawns an explosion and
 * removes the car after three seconds.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {

	public GameObject explosion;
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        AddAudio(hit.point);
        base.OnHit(hit, bullet);
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Bullet") 
		{
			// Both movement-script checks run, so a car with both scripts gets two explosions.
			if (GetComponent<EnemyCarMoveLeft>() != null){
				GetComponent<EnemyCarMoveLeft>().enabled = false;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject, 3);
			}			
			if (GetComponent<EnemyCarMove>() != null){
				GetComponent<EnemyCarMove>().enabled = false;
				Instantiate(explosion, transform.position, transform.rotation);
				Destroy(gameObject, 3);
			}		
			GetComponent<SWS.splineMove>().Pause(0f);
			Rigidbody rb = GetComponent<Rigidbody>();
			// With the spline paused, gravity lets the car drop instead of hanging in place until
			// it is destroyed.
			rb.useGravity = true;
			Destroy(gameObject, 3);

		}
	}
}
