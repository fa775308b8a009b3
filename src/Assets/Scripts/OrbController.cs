using UnityEngine;

public abstract class OrbController : MonoBehaviour {
	
	//orb attributes
	public WeaponPositions WeaponPosition = WeaponPositions.None;
	public OrbTypes OrbType = OrbTypes.None;

	public int InitialHealth = 25;
	//Speed Attributes
	protected float dx, dy;

	//Orb firing timer
	protected float LastShotTimer;
	protected float ShotDelay;

	//Orb rotation attributes
	protected float CurrentAngle = 33;
	protected float CurrentAngleIncrease = 0.5f;
	protected GameObject Aimer;
	protected float AimAngle;
	protected float AimSpeed = 1;

	//Hold reference to parent controller;
	protected PlayerController ParentController;

	//Max distance from parent 
	protected float AimerDistanceFromCentre = 1.3f;

	//Health
	private int MaxHealth;
	private int CurrentHealth;

	//Create virtual fire method for extended classes to use.
	public abstract void Fire ();

	// Use this for initialization
	public void Start () {

		//Initlise start position
		CurrentAngle = Random.Range (0, 360);

		//Grab entity controller
		ParentController = GetComponentInParent<PlayerController>();

		//Get parent aimer object
		Aimer = ParentController.Aimer;

		//Give orb health
		MaxHealth = InitialHealth;
		CurrentHealth = InitialHealth;
	}
	
	// Update is called once per frame
	public void Update () {
		//If health reaches below 1 destory the orb
		if(CurrentHealth <= 0){
			Destroy(gameObject);
		}else{
			Move ();

			LastShotTimer += Time.deltaTime;

			UpdateParticleFeild();
		}
	}

	//Method to remove health from orb
	public void DamageOrb(int _Damage){
		CurrentHealth -= _Damage;
	}

	//Set the position that this orb should take up
	public void SetOrbPosition(WeaponPositions _Position){
		WeaponPosition = _Position;

		if(_Position == WeaponPositions.Primary){
			AimerDistanceFromCentre = 0.7f;
		}else{
			AimerDistanceFromCentre = 1.1f;
		}
	}

	//Move the aimer based on current angle
	protected void Move(){
		CurrentAngle += CurrentAngleIncrease * Time.deltaTime;

		//using polar cords calculare aimer position
		dx = Mathf.Cos(CurrentAngle) * AimerDistanceFromCentre;
		dy = Mathf.Sin(CurrentAngle) * AimerDistanceFromCentre;
		transform.position = Vector3.Lerp(transform.position, new Vector3(transform.parent.position.x + dx, transform.parent.position.y + dy, -0.1f), AimSpeed * Time.deltaTime);
	}

	//Update particle effects based on cool down time
	void UpdateParticleFeild()
	{
		//Find particle emit delay
		float EmitDelay = Mathf.Clamp(LastShotTimer/ShotDelay, 0, 1);
		//Declare vars
		ParticleSystem sparks = GetComponentsInChildren<ParticleSystem>()[0]; //child index for particle system
		ParticleSystem.Particle[] parts = new ParticleSystem.Particle[sparks.particleCount]; //get particle count
		sparks.GetParticles(parts); //get list of particles

		//If particle has reached its cooldown then show it
		for (int i = 0; i < parts.Length; i++)
		{
			if((parts[i].startLifetime - parts[i].lifetime) >= (parts[i].startLifetime * EmitDelay)){
				parts[i].color = Color.Lerp(parts[i].color, new Color(parts[i].color.r, parts[i].color.g, parts[i].color.b, 0f), 20 * Time.deltaTime);
			}else{
				parts[i].color = sparks.startColor;
			}
		}
		sparks.SetParticles(parts, parts.Length); //set particles
	}
}
