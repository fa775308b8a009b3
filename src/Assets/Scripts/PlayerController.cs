using UnityEngine;

public class PlayerController : MonoBehaviour {

	//Player attributes
	public float PlayerSpeed = 0.4f;
	/// <summary>
	/// Applied to each axis separately, in units per frame at 60 frames a second, so diagonal speed
	/// can reach about 1.41 times this value.
	/// </summary>
	public float MaxVelocity = 0.1f;
	public float ThrusterFriction = 0.15f;
	/// <summary>
	/// Velocity is multiplied by this once per 60 fps frame. At 0.999, one second leaves about
	/// 0.942 of the velocity.
	/// </summary>
	public float SpaceFriction = 0.999f;

	public GameObject Aimer;
	public float dx, dy;
	public float AimerDistanceFromCentre = 1.5f;

	//Camera Attributes
	public float AimSpeed = 5;
	public float CameraFollowSpeed = 10;

	Vector3 moveDirection = new Vector3 (0, 0, 0);
	float AmierAngle;
	Vector3 MouseLastPosition = new Vector3 (0, 0, 0);

	// Rotation attribites
	float CurrentAngle;
	float CurrentAngleIncrease = 5f;


	//Orb attributes
	GameObject PrimaryOrb;
	GameObject SecondaryOrb;

	OrbController PrimaryOrbController;
	OrbController SecondaryOrbController;

	// Use this for initialization
	void Start () {

		//Instantiate the orb movement engines to slots and get references.
		PrimaryOrb = (GameObject)Instantiate (Resources.Load("Prefabs/MachineGunOrb", typeof(GameObject)), new Vector3(transform.position.x, transform.position.y, -1), transform.rotation);
		// Parenting makes the orbs move and rotate with the player.
		PrimaryOrb.transform.parent = transform; // This allows the orbs to move around with the player
		PrimaryOrbController = PrimaryOrb.GetComponent<MachineGunOrbController>(); //Get a referece to the orb controller with script
		PrimaryOrbController.SetOrbPosition(WeaponPositions.Primary);

		SecondaryOrb = (GameObject)Instantiate (Resources.Load("Prefabs/MissileOrb", typeof(GameObject)),  new Vector3(transform.position.x, transform.position.y, -1), transform.rotation);
		SecondaryOrb.transform.parent = transform; // This allows the orbs to move around with the player
		SecondaryOrbController = SecondaryOrb.GetComponent<MissileOrbController>(); //Get a referece to the orb controller with script
		SecondaryOrbController.SetOrbPosition(WeaponPositions.Secondary);

	}
	
	// Update is called once per frame
	void Update () {

		//Update aimers position
		MoveAimer ();

		//move the player
		MovePlayer ();

		//rotate anti clockwise around z axis
		CurrentAngle -= CurrentAngleIncrease * Time.deltaTime;
		// CurrentAngle drops 5 degrees a second, and the slerp eases the body toward it.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0, 0, CurrentAngle)), CurrentAngleIncrease * Time.deltaTime);

	}

	//Allows orbs to change the velocity of the player based on movement
	public void UpdateVelocity(float _x, float _y){
		// Each unit of input adds 0.4 * 0.15 = 0.06 to velocity per second.
		dx += _x * Time.deltaTime * PlayerSpeed * ThrusterFriction;
		dy += _y * Time.deltaTime * PlayerSpeed * ThrusterFriction;
	}

	//Firing orbs
	public void FireWeapon(WeaponPositions _Weapon){

		switch(_Weapon)
		{
			case WeaponPositions.Primary:
				PrimaryOrbController.Fire();
					break;
			
			case WeaponPositions.Secondary:
				SecondaryOrbController.Fire();
					break;
			
			case WeaponPositions.None:
					break;
		}

	}

	void MoveAimer(){

		if(InputManager.LastUsedInput == InputTypes.GamePad){

			Vector3 m = new Vector3(Input.GetAxis ("RightStickHorizontal"), -Input.GetAxis ("RightStickVertical"), 0);
			
			//If right stick input doesnt equal 0 move aimer and calculate angle based on controller input
			if((m.x != 0 || m.y != 0) && (m.x > 0.01 || m.x < -0.01 || m.y > 0.01 || m.y < -0.01))
			{
				moveDirection = m;

				moveDirection.z = 0;
				moveDirection.Normalize ();

				// Atan2(x, -y) + 180 turns the stick vector into a z rotation for the aimer.
				AmierAngle = (Mathf.Atan2 (m.x, -m.y) * (180 / Mathf.PI))+180;
			}


			//lerp a certain distance from player position
			Aimer.transform.position = Vector3.Lerp(Aimer.transform.position, transform.position + new Vector3(moveDirection.x*AimerDistanceFromCentre, moveDirection.y*AimerDistanceFromCentre, 0), AimSpeed * Time.deltaTime);
			Aimer.transform.rotation = Quaternion.Slerp(Aimer.transform.rotation, Quaternion.Euler(new Vector3(0, 0, AmierAngle)), AimSpeed * Time.deltaTime);

		}else{
			// The mouse point is mapped into the world and z is zeroed so the aimer stays on the
			// play plane.
			moveDirection = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			moveDirection.z = 0;
			Aimer.transform.position = moveDirection;
		}
		
	}

	void MovePlayer(){
		// Max velocity check
		if(dx > MaxVelocity){
			dx = MaxVelocity;
		}else if(dx < -MaxVelocity){
			dx = -MaxVelocity;
		}
		if(dy > MaxVelocity){
			dy = MaxVelocity;
		}else if(dy < -MaxVelocity){
			dy = -MaxVelocity;
		}
		
		//Apply space friction
		dx *= Mathf.Pow(SpaceFriction, Time.deltaTime * 60);
		dy *= Mathf.Pow(SpaceFriction, Time.deltaTime * 60);

		// Sqrt(Pow(v, 2)) equals |v|, so the lerp factor is 10 / (|dx| + |dy|) * deltaTime. Slower
		// movement speeds up the catch-up. At zero speed the factor is infinite and Lerp clamps it
		// to 1, so the camera snaps.
		Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z), 
		                                               CameraFollowSpeed/(Mathf.Sqrt(Mathf.Pow(dx, 2)) + Mathf.Sqrt(Mathf.Pow(dy, 2) )) * Time.deltaTime);
		
		//Finally set players new position, dx and dy being per frame at 60 frames a second
		transform.position += new Vector3 (dx, dy, 0) * Time.deltaTime * 60;
	}
}
