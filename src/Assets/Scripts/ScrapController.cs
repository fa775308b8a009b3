using UnityEngine;

public class ScrapController : MonoBehaviour {

	Vector3 vec;
	GameObject PlayerRef;

	float Speed = 2f;
	float PullDistance;
	float DistanceFromPlayer;
	float PullSpeed = 5f;

	// Use this for initialization
	void Start () {
		// Starting drift on each axis is between -1 and 1 units a second.
		vec = new Vector3((Random.value-0.5f)*Speed, (Random.value-0.5f)*Speed, 0f);
		PlayerRef = Camera.main.GetComponent<GameManager>().Player;
		PullDistance = Camera.main.GetComponent<GameManager>().ScrapPullDistance;
	}
	
	// Update is called once per frame
	void Update () {

		//Find direction to player
		DistanceFromPlayer = Mathf.Sqrt(Mathf.Pow((PlayerRef.transform.position.x - transform.position.x), 2) + Mathf.Pow((PlayerRef.transform.position.y - transform.position.y), 2));
		// The pull factor is PullSpeed / distance * deltaTime, so closer scrap moves a larger
		// share of the gap. Example: at distance 2 it is 2.5 * deltaTime.
		if(DistanceFromPlayer <= PullDistance){
			//Move towards player
			transform.position = Vector3.Lerp(transform.position, PlayerRef.transform.position, PullSpeed/DistanceFromPlayer * Time.deltaTime);
		}

		//Apply friction based on starting position
		if(!(vec.x <= 0.001f && vec.x >= -0.001f)){
			// Drift applies only while both x and y exceed 0.001 in size; once either falls
			// inside, drift stops for good.
			if(!(vec.y <= 0.001f && vec.y >= -0.001f)){
				// Drift shrinks to 0.99 of itself per 60 fps frame, whatever the frame rate.
				vec *= Mathf.Pow(0.99f, Time.deltaTime * 60);
				transform.position += vec * Time.deltaTime;
			}	
		}

	}

	void OnTriggerEnter (Collider _Collider)
	{
		// Only the player collects scrap; other colliders pass through.
		if(_Collider.tag == "Player"){
			//Increase players scrap counter
			Camera.main.GetComponent<GameManager>().IncreaseScrap();

			//Destory object when colliding with player
			Destroy(gameObject);
		}
	}
}
