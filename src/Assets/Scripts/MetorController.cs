using UnityEngine;

public class MetorController : MonoBehaviour {

	//Allow gameManager to modify it
	public float Health;

	//Metor atttributes
	float MaxHealth = 8;
	float Speed;

	//Scrap Attributes
	GameManager gameManager;
	float ScrapValue;
	bool HasScrapBeenDropped;

	// Use this for initialization
	void Start () {

		//Find random size for metor and use this to determine health
		float SizeScale = Random.value * 0.6f + 0.4f; 
		// SizeScale ranges from 0.4 to 1.0, so health runs from 3.2 to 8.
		transform.localScale = new Vector3(SizeScale, SizeScale, 0);
		// ScrapValue comes from this starting health rounded up after halving. Example: size 0.5
		// gives health 4 and scrap 2.
		Health = MaxHealth * SizeScale;

		//Find a random metor speed
		Speed = Random.value * 5;

		//Set current scrap value
		ScrapValue = Mathf.CeilToInt(Health*0.5f);

		//Load game manager
		gameManager = Camera.main.GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {

		//If below 0 health then start explotion process
		if(Health <= 0){
			//If there is scrap to drop then drop scrap
			if(particleSystem.isPlaying){
				// While the explosion plays, the meteor is hidden and stops colliding. The flag
				// drops scrap only once, and the object is destroyed after the particles stop.
				renderer.enabled = false;
				collider.enabled = false;
				if(!HasScrapBeenDropped){
					HasScrapBeenDropped = true;
					gameManager.DropScrap(gameObject.transform.position, ScrapValue);
				}
			}else{
				//Once explotion is finished terminate
				Destroy(gameObject);
			}
		}
	}

	//Method for taking damage
	void OnTriggerEnter (Collider _Collider) {
		// Untagged colliders cause no explosion and no damage.
		if(_Collider.tag != "Untagged"){
			//Start explotion
			particleSystem.Play();

			//When colliding remove health from metor based on damage variables
			switch(_Collider.tag)
			{
			case "Projectile":
				ProjectileController pc = _Collider.GetComponent<ProjectileController>();
				Health -= pc.ProjectileDamage;
				pc.HasBeenDestoried = true;
				break;
			//Remove health from player and self based on current players HP
			case "Player":
				GameManager gm = Camera.main.GetComponent<GameManager>();
				// The player or orb takes the meteor's remaining health rounded up, and the meteor
				// is then zeroed.
				gm.DamagePlayer(Mathf.CeilToInt(Health));				
				Health = 0;
				break;

			case "Orb":
				OrbController oc = _Collider.GetComponent<OrbController>();
				oc.DamageOrb(Mathf.CeilToInt(Health));	
				Health = 0;
				break;
			}

			//Remove itself from enemy list once destroyed
			if(Health <= 0){
				// Removing it here stops lock-on from choosing a meteor that is already exploding.
				Camera.main.GetComponent<EnemyManager>().RemoveEnemyFromArray(gameObject);
			}
		}
	}
}
