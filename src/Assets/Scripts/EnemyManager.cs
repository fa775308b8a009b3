using UnityEngine;
using System.Collections;

public class EnemyManager : MonoBehaviour {

	ArrayList EnemyList = new ArrayList();

	// Use this for initialization
	void Start () {
		//Create some enemys
		for (int i = 0; i < 50; i++)
		{
			// Spawns land in a 20 by 20 square centred on the origin, from -10 to 10 on x and y,
			// at z -0.1.
			Vector3 SpawnPosition = new Vector3(Random.value*20-10, Random.value*20-10, -0.1f);
			Quaternion SpawnAngle = Quaternion.Euler(new Vector3(0, 0, Random.value*360));
			EnemyList.Add(Instantiate (Resources.Load("Prefabs/Metor", typeof(GameObject)), SpawnPosition, SpawnAngle));
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Method to remove enemy from array
	public void RemoveEnemyFromArray(GameObject _Enemy){
		EnemyList.Remove(_Enemy);
	}

	//Allow orb to find their closest enemy when lock is enabled.
	public GameObject FindClosestEnemyToPoint(Vector3 _Point, float _StartRange){
		GameObject ClosestEnemy = null;
		// _StartRange is the search radius; null is returned when no enemy is strictly closer than
		// it.
		float DistToClosestEnemy = _StartRange;

		foreach (GameObject Enemy in EnemyList)
		{	
			// Distance is measured on x and y only, so z depth never affects which enemy counts as
			// closest.
			if(Mathf.Sqrt(Mathf.Pow((Enemy.transform.position.x - _Point.x), 2) + Mathf.Pow((Enemy.transform.position.y - _Point.y), 2)) < DistToClosestEnemy){
				DistToClosestEnemy = Mathf.Sqrt(Mathf.Pow((Enemy.transform.position.x - _Point.x), 2) + Mathf.Pow((Enemy.transform.position.y - _Point.y), 2));
				ClosestEnemy = Enemy;
			}
		}
		
		return ClosestEnemy;
	}
}
