using UnityEngine;
using System.Collections;

public class MissileOrbController : OrbController {
	
	//Create list of bullets
	ArrayList BulletList;

	//Enemy range for lock on
	float EnemyLockRange = 7;

	/// <summary>
	/// Holds either a meteor from EnemyManager or the Aimer itself.
	/// </summary>
	GameObject CurrentEnemyLock;
	ProjectileController pc;
	ArrayList BulletsToRemove;

	// Use this for initialization
	void Start () {
		base.Start ();
		
		//Set Missile attributes
		ShotDelay = 1;
		OrbType = OrbTypes.Missile;
		LastShotTimer = ShotDelay;
		//Initilise list of bullets
		BulletList = new ArrayList ();
	}
	
	// Update is called once per frame
	void Update () {
		//base update aimer angle for the orb
		base.Update ();
		
		//If we are using a gamepad then find closest enemy in particular range if we have no current lock or our current lock is the aimer
		if(InputManager.LastUsedInput == InputTypes.GamePad){
			// Searches only when there is no lock or the lock is still the Aimer, left over from
			// mouse input. A meteor lock is kept until it becomes null, and the search uses a 7
			// unit radius on x and y.
			if(CurrentEnemyLock == null || CurrentEnemyLock == Aimer){
				CurrentEnemyLock = Camera.main.GetComponent<EnemyManager>().FindClosestEnemyToPoint(transform.position, EnemyLockRange);
			}
		}else{
			//Just set lock to aimer if mouse/keys is our input
			CurrentEnemyLock = Aimer;
		}

		//When we have found a lock then turn towards that locked enemy
		if(CurrentEnemyLock != null){
			// Same angle formula as the machine gun orb: atan plus a side correction, so up points
			// at the target.
			AimAngle = Mathf.Atan((CurrentEnemyLock.transform.position.y - transform.position.y)/((CurrentEnemyLock.transform.position.x - transform.position.x)))*(180/Mathf.PI) - ((CurrentEnemyLock.transform.position.x - transform.position.x) > 0 ? 90 : -90);
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, AimAngle)), 5*Time.deltaTime);
		}

		UpdateBullets();
	}
	
	//Overide the base fire method
	public override void Fire(){
		//Only fire if time has allowed and we have a lock
		if(LastShotTimer > ShotDelay && CurrentEnemyLock != null){
			//Vibrate controller if using it
			if(InputManager.LastUsedInput == InputTypes.GamePad){
				Camera.main.GetComponent<InputManager>().VibrateController("Left", 0.75f);
			}

			LastShotTimer = 0;
			GameObject MissleHolder = (GameObject)Instantiate(Resources.Load("Prefabs/Missile", typeof(GameObject)), 
			                                                  new Vector3(transform.position.x, transform.position.y, -0.1f), transform.rotation);
			MissleHolder.GetComponent<ProjectileController>().InitliseProjectile(ProjectileTypes.Missile, 10);
			MissleHolder.GetComponent<ProjectileController>().SetCurrentVelocity(ParentController.dx, ParentController.dy);
			BulletList.Add(MissleHolder);
		}

	}
	
	//Update all bullets
	void UpdateBullets(){
		// Temp vars to allow computation of missle position
		float tempAngle = 0;
		Vector3 direction = new Vector3();
		Vector3 NormalisedVection = new Vector3(1, 1, 0);

		BulletsToRemove = new ArrayList();
		
		//Loop through all bullets
		foreach (GameObject Bullet in BulletList) 
		{
			// Every missile steers toward this orb's single current lock. While there is no lock,
			// live missiles neither move nor turn.
			pc = Bullet.GetComponent<ProjectileController>();
			//Only update initilised bullets
			if(pc.HasBeenInitilised){
				
				//If object is alive and has not been destoryed update bullets position
				if(pc.TimeAlive < 3 && !pc.HasBeenDestoried){
					//If current lock isnt null then find approriate distance and angle
					if(CurrentEnemyLock != null){

						//Find vector between locked point
						direction = CurrentEnemyLock.transform.position - Bullet.transform.position;
						// z is cleared before normalising so the heading and step length stay in
						// the x-y plane.
						direction.z = 0;
						direction.Normalize();

						tempAngle = Mathf.Atan(direction.y/direction.x)*(180/Mathf.PI) - (direction.x > 0 ? 90 : -90);
						// Lerping toward position + direction by 10 * deltaTime moves the missile
						// about 10 units a second toward the lock.
						Bullet.transform.position = Vector3.Lerp(Bullet.transform.position, Bullet.transform.position + new Vector3(direction.x, direction.y, 0), 10 * Time.deltaTime);
						Bullet.transform.rotation = Quaternion.Slerp(Bullet.transform.rotation, Quaternion.Euler(new Vector3(0, 0, tempAngle)), 10 * Time.deltaTime);

						if(direction == NormalisedVection){
							 pc.DestoryProjectile();
							 BulletsToRemove.Add(Bullet);
						}
					}
				}else{
					//Else delete it from list
					 BulletsToRemove.Add(Bullet);
				}
			}
		}
		
		//Delete off list once iteration has finished
		if(BulletsToRemove.Count > 0){
			// Removal happens after the loop because changing an ArrayList inside foreach over it
			// throws.
			foreach (GameObject Bullet in BulletsToRemove) 
			{
				BulletList.Remove(Bullet);
				Bullet.GetComponent<ProjectileController>().DestoryProjectile();
			}
		}
	}
}
