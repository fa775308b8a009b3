using UnityEngine;

public class GameManager : MonoBehaviour {

	//Player vars
	public GameObject Player;

	public int InitialHealth = 16;
	public int InitialSheild = 32;
	public int MaxtRez = 50;
	public int ScrapPullDistance = 2;

	int MaxHealth;
	int MaxSheild;
	int CurrentHealth;
	int CurrentSheild;

	int CurrentRez;
	int CurrentScrap;

	//Regeneration attributes
	int SheildRegenAmount = 1;
	float SheildRegenInterval = 0.7f;
	float SheildRegenTimer;

	//Shield colour
	Color BaseShieldColour;
	Color LastSheildColour;
	Color CurrentSheildColour;


	//DEBUG STRING;
	string TextString;

	//GameOver Bool
	bool IsGameOver;

	//Reference to input manager
	InputManager IMRef;
	EnemyManager EMRef;

	void Awake(){
		//Set the orthogrpahic size to match the screen size
		GetComponent<Camera>().orthographicSize = Screen.height * gameObject.camera.rect.height / 100f / 2f;
	}

	// Use this for initialization
	void Start () {
		//Create a input manager and an enemy manager
		gameObject.AddComponent("InputManager");
		gameObject.AddComponent("EnemyManager");

		//Get references
		IMRef = GetComponent<InputManager>();
		EMRef = GetComponent<EnemyManager>();

		//Set max and cuurent stats
		MaxHealth = InitialHealth;
		CurrentHealth = InitialHealth;

		MaxSheild = InitialSheild;
		CurrentSheild = InitialSheild;

		//Instantiate the player object
		Player = (GameObject)Instantiate (Resources.Load("Prefabs/Player", typeof(GameObject)), new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0));

		//Set sheild colours
		BaseShieldColour = Player.GetComponentsInChildren<ParticleSystem>()[0].startColor;
		LastSheildColour = BaseShieldColour;

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		if(IsGameOver != true)
		{
			//Update all behaviours if the player isnt dead
			if(CurrentHealth <= 0)
			{
				IsGameOver = true;
				Destroy(Player);
			}else{


				//Regenerate player sheild
				if(CurrentSheild < MaxSheild){
					SheildRegenTimer += Time.deltaTime;

					if(SheildRegenTimer >= SheildRegenInterval){
						CurrentSheild += SheildRegenAmount;
						SheildRegenTimer = 0;
					}
				}else{
					//Reset regen timer if we already soo shield
					if(SheildRegenTimer != 0){
						SheildRegenTimer = 0;
					}
				}

				//Update players sheild colour
				CurrentSheildColour = new Color(BaseShieldColour.r, BaseShieldColour.g, BaseShieldColour.b, (float)CurrentSheild/MaxSheild);
				if(LastSheildColour != CurrentSheildColour){
					ParticleSystem sparks = Player.GetComponentsInChildren<ParticleSystem>()[0]; //child index for particle system
					sparks.startColor = CurrentSheildColour;
					ParticleSystem.Particle[] parts = new ParticleSystem.Particle[sparks.particleCount]; //get particle count
					sparks.GetParticles(parts); //get list of particles

					//Set every particle to the shield colour
					for (int i = 0; i < parts.Length; i++)
					{
						parts[i].color = CurrentSheildColour;
					}

					sparks.SetParticles(parts, parts.Length); //set particles
					LastSheildColour = CurrentSheildColour;
				}
			}
		}
	}

	//In Game Debug GUI
	void OnGUI () {
		// Game Over Screen
		if(IsGameOver)
		{
			// Style width and height colour
			GUIStyle Style = new GUIStyle();
			Style.fontSize = 20;
			Style.normal.textColor = Color.white;

			//Draw game over text
			GUI.Label(new Rect((Screen.width / 2)-50, (Screen.height / 2)-25, 100, 50), "GAME OVER", Style);

		}else{
			TextString = "Health: " + CurrentHealth.ToString() + "\n";
			TextString += "Shield: " + CurrentSheild.ToString() + "\n";
			TextString += "REZ: " + CurrentRez.ToString() + "\n";
			TextString += "Scrap: " + CurrentScrap.ToString() + "\n";

			GUI.Label(new Rect(20, 20,  100, 200), TextString);
		}
	}

	//Method to damge and update players health
	public void DamagePlayer(int _Damage){
		int ShieldDamage = 0;
		int HealthDamage = 0;

		//Start with drainging shield if there is any there
		if(CurrentSheild - _Damage < 0){
			ShieldDamage = CurrentSheild;
			HealthDamage = (int)Mathf.Sqrt(Mathf.Pow((CurrentSheild - _Damage), 2));
		}else{
			ShieldDamage = _Damage;
		}

		//Update
		CurrentSheild -= ShieldDamage;
		CurrentHealth -= HealthDamage;
	}

	//Method to drop scrap for specfic radius and value given
	public void DropScrap(Vector3 _DropPosition, float _value){
		//Create a random angle using unitys random rotation for that random feel
		Quaternion RandomAngle = Random.rotation;
		//We need an angle aligned so that the scrap pieces stay relativly in the correct diection
		RandomAngle = new Quaternion(0, 0, RandomAngle.z, 1);


		for (int i = 0; i < _value; i++)
		{
			Instantiate (Resources.Load("Prefabs/Scrap", typeof(GameObject)), _DropPosition, RandomAngle);
		}
	}

	//Drop rez for specific position and value given
	public void DropRez(Vector3 _DropPosition, float _value){}

	public void IncreaseScrap (){
		CurrentScrap += 1;
	}

}
