using UnityEngine;
using System.Collections;

public class MachineGunOrbController : OrbController {

	//Create list of bullets
	ArrayList BulletList;

	// Use this for initialization
	void Start () {
		base.Start ();

		//Set Machine Gun attributes
		ShotDelay = 0.09f;
		OrbType = OrbTypes.MachineGun;
		// Fire needs the timer strictly above ShotDelay, so starting at ShotDelay lets the first
		// shot go as soon as the timer rises past it.
		LastShotTimer = ShotDelay;
		//Initilise list of bullets
		BulletList = new ArrayList ();
	
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
		
		//If gamepad input rotate to the right stick
		if(InputManager.LastUsedInput == InputTypes.GamePad){
			transform.rotation = Aimer.transform.rotation;
		}else{
			//Find a looking vector for the aimer object and rotate towards it
			AimAngle = Mathf.Atan((Aimer.transform.position.y - transform.position.y)/((Aimer.transform.position.x - transform.position.x)))*(180/Mathf.PI) - ((Aimer.transform.position.x - transform.position.x) > 0 ? 90 : -90);
			// Slerp by 5 * deltaTime eases the turn over several frames rather than snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, AimAngle)), 5*Time.deltaTime);
		}

		UpdateBullets();
	}

	//Overide the base fire method
	public override void Fire(){
		//If current allowed time has passed then fire bullet
		if(LastShotTimer > ShotDelay){
			//Vibrate controller if using it
			if(InputManager.LastUsedInput == InputTypes.GamePad){
				Camera.main.GetComponent<InputManager>().VibrateController("Right", 0.05f);
			}

			//Reset fire timer
			LastShotTimer = 0;

			//Instantiate bullet
			GameObject BulletHolder = (GameObject)Instantiate(Resources.Load("Prefabs/Bullet", typeof(GameObject)), new Vector3(transform.position.x, transform.position.y, -0.1f), transform.rotation);
			//Call the bullet iniltlising method
			BulletHolder.GetComponent<ProjectileController>().InitliseProjectile(ProjectileTypes.Bullet, 1);
			//Give the bullet velocity of player to ensure smooth movement
			BulletHolder.GetComponent<ProjectileController>().SetCurrentVelocity(ParentController.dx, ParentController.dy);
			//Add bullet to array
			BulletList.Add(BulletHolder);
		}
		
	}

	//Update all bullets
	void UpdateBullets(){
		//Create temp list to ensure no modification errors
		ArrayList TempBulletList = new ArrayList();

		//Create projectile controller
		ProjectileController BulletController;

		//Loop through all bullets
		foreach (GameObject Bullet in BulletList) 
		{
			// Bullets not yet initialised are skipped and stay in the list until a later frame.
			BulletController = Bullet.GetComponent<ProjectileController>();
			//Only update initilised bullets
			if(BulletController.HasBeenInitilised){
				//If object is alive and has not been destoryed update bullets position
				if(BulletController.TimeAlive < 3 && !BulletController.HasBeenDestoried){
					// dx and dy are per-frame amounts at 60 frames a second, hence the * 60. The
					// bullet keeps the player's velocity and adds 10 units a second along its own
					// up axis.
					Bullet.transform.position = new Vector3(Bullet.transform.position.x + BulletController.dx * Time.deltaTime * 60, 
						Bullet.transform.position.y + BulletController.dy * Time.deltaTime * 60, Bullet.transform.position.z);
					Bullet.transform.position += Bullet.transform.up * Time.deltaTime * 10;
				}else{
					//Else delete it from list
					TempBulletList.Add(Bullet);
				}
			}
		}
		
		//Delete off list once iteration has finished
		if(TempBulletList.Count > 0){
			// Removal happens after the loop because changing an ArrayList inside foreach over it
			// throws.
			foreach (GameObject Bullet in TempBulletList) 
			{
				BulletList.Remove(Bullet);
				Bullet.GetComponent<ProjectileController>().DestoryProjectile();
			}
		}
	}
}
