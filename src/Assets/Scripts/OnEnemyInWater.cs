/*
 * Handles an enemy that waits until the first bullet hit, scores 10 and resumes forward movement
 * after half a second. A second hit scores 20, plays the fall animation and updates SceneMenu's
 * kill count. Touching the Lake switches it to the swim animation and makes a later kill destroy
 * it after 3 s.
 */
using UnityEngine;

public class OnEnemyInWater : MonoBehaviour 
{
	public Transform animal;
	public float speed;
	int counter;
	
	int moveChk;
	bool fly;
	bool inWater;

	void Start () 
	{
		fly = true;
		inWater = false;
	}
	
	void Update ()
	{
		if(moveChk == 1)
		{
			// Speed is in units per second along the local forward axis, scaled by the frame time.
			transform.Translate(Vector3.forward*Time.deltaTime*speed);
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.name == "AS_Bullet(Clone)")
		{
	 		counter ++;
			
			if(counter > 1)
		 	{
				if(fly)
				{
					moveChk = 0;
					animal.animation.Stop();
					animal.animation.Play("FallingToHitTheFloor");
					if(inWater)
					{
						// Disabling the collider first stops further collision callbacks on the
						// sinking body before it is destroyed.
						animal.collider.enabled = false;
						Invoke("destroyEnemy",3);
					}
					SceneMenu.enemyChk = 1;
					SceneMenu.deadEnemy ++;
					SceneMenu.score += 20;
					Invoke("stopAnim",0.25f);
					fly = false;
				}
				
		 	}
		 	else if(counter == 1)
		 	{
				moveChk = 0;
				SceneMenu.score += 10;
				animal.animation.Stop();
				animal.animation.Play("fly");
				Invoke("onEnemyFly",0.5f);
			}


		}
		if(col.gameObject.name == "Lake")
		{
			animal.animation.Play("swim");
			inWater = true;
		}
	}
	
	void destroyEnemy()
	{
		Destroy(gameObject);
	}
	
	void stopAnim()
	{
		animal.animation.Stop();
	}
	
	void onEnemyFly()
	{
		if(fly)
		{
			moveChk = 1;
			animal.animation.Stop();
			animal.animation.Play("fly");
		}
	}
}
