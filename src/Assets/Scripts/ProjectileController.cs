using UnityEngine;

public class ProjectileController : MonoBehaviour {
	
	//Projectile Attributes
	public ProjectileTypes ProjectileType = ProjectileTypes.None;
	public float dx, dy;

	public float TimeAlive;

	public float ProjectileDamage;

	public bool HasBeenInitilised = false;
	public bool HasBeenDestoried = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(HasBeenInitilised){
			TimeAlive += Time.deltaTime;
		}
	}

	//Method to initlise projectiles to work properly
	public void	InitliseProjectile(ProjectileTypes _Type, float _Damage){
		HasBeenInitilised = true;
		ProjectileType = _Type;
		ProjectileDamage = _Damage;
	}

	//Method to set the current velocity of the projectile
	public void SetCurrentVelocity(float _dx, float _dy){
		dx = _dx;
		dy = _dy;
	}

	//Method to destory projectile
	public void DestoryProjectile()
	{
		switch(ProjectileType)
		{
		case ProjectileTypes.Bullet:
			renderer.enabled = false;
			Destroy(gameObject);
			break;
		case ProjectileTypes.Missile:
			renderer.enabled = false;
			Destroy(gameObject);
			break;	
				

		}
	}
}
