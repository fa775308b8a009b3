using System.Linq;
using UnityEngine;
using Xunit;

//Plays the game through the player's scenes and commands; the engine is static, so these run one at a time
public class GameTests {
	Player Unity = new Player(3);
	GameManager Manager;

	public GameTests(){
		InputManager.LastUsedInput = InputTypes.MouseKeys;
	}

	string Run(int _Frames){
		return Unity.Command("run " + _Frames);
	}

	//Clicks Start on the menu: one frame loads TestArea, the next starts it
	void StartGame(){
		Unity.Command("click 300 300");
		Run(2);
		Manager = Camera.main.GetComponent<GameManager>();
	}

	static GameObject[] Clones(string _Name){
		return Engine.Objects.Where(g => g.name == _Name + "(Clone)").ToArray();
	}

	//Moves every meteor far off, apart from each other
	void ClearSky(){
		GameObject[] Metors = Clones("Metor");
		for(int i = 0; i < Metors.Length; i++){
			Metors[i].transform.position = new Vector3(100 + 2 * i, 100, 0);
		}
	}

	MetorController PlaceMetor(int _Index, float _X, float _Y){
		GameObject Metor = Clones("Metor")[_Index];
		Metor.transform.position = new Vector3(_X, _Y, 0);
		return Metor.GetComponent<MetorController>();
	}

	PlayerController Ship { get { return Manager.Player.GetComponent<PlayerController>(); } }

	[Fact]
	public void MenuDrawsTitleAndButtonsAndStartLoadsTheGame(){
		Assert.StartsWith("(texture 256x64)\n[Start]\n[Exit]\n", Run(1));
		Unity.Command("click 400 300");
		Run(1);
		Assert.Null(Camera.main.GetComponent<GameManager>());
		StartGame();
		Assert.NotNull(Manager);
	}

	[Fact]
	public void MenuExitQuits(){
		Unity.Command("click 500 290");
		Run(1);
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void StartingAGameSetsUpShipMetorsAndHud(){
		StartGame();
		Assert.Equal(3f, Camera.main.orthographicSize);
		Assert.NotNull(Camera.main.GetComponent<InputManager>());
		Assert.NotNull(Camera.main.GetComponent<EnemyManager>());
		Assert.Equal(50, Clones("Metor").Length);
		Assert.Equal(WeaponPositions.Primary, Manager.Player.GetComponentsInChildren<MachineGunOrbController>().Single().WeaponPosition);
		Assert.Equal(WeaponPositions.Secondary, Manager.Player.GetComponentsInChildren<MissileOrbController>().Single().WeaponPosition);
		Assert.StartsWith("Health: 16\nShield: 32\nREZ: 0\nScrap: 0\n", Run(1));
	}

	[Fact]
	public void EscapeQuits(){
		StartGame();
		Unity.Command("key Escape");
		Run(1);
		Assert.True(Application.HasQuit);
	}

	[Fact]
	public void ThrustIsCappedSpaceFrictionSlowsAndCameraFollows(){
		StartGame();
		Unity.Command("axis Horizontal 1");
		Run(150);
		Assert.Equal(0.1f * 0.999f, Ship.dx, 5);
		Unity.Command("axis Horizontal 0");
		Run(60);
		Assert.InRange(Ship.dx, 0.09f, 0.0995f);
		Assert.Equal(Manager.Player.transform.position.x, Camera.main.transform.position.x, 0.1f);
	}

	//Plays a second at _Fps once the ship coasts and a bullet flies: returns where the ship, the bullet and drifting scrap end
	Vector3[] PlayASecondAt(int _Fps){
		Unity = new Player(3);
		StartGame();
		ClearSky();
		Manager.DropScrap(new Vector3(-20, 0, 0), 1);
		Ship.dx = 0.05f;
		Unity.Command("button 0 1");
		Run(1);
		Unity.Command("button 0 0");
		Time.deltaTime = 1f / _Fps;
		try{
			Run(_Fps);
		}finally{
			Time.deltaTime = 1f / 60;
		}
		return new Vector3[] { Manager.Player.transform.position, Clones("Bullet").Single().transform.position, Clones("Scrap").Single().transform.position };
	}

	[Fact]
	public void ShipBulletsAndScrapCoverTheSameGroundAtAnyFrameRate(){
		Vector3[] At60 = PlayASecondAt(60), At30 = PlayASecondAt(30);
		for(int i = 0; i < 3; i++){
			Assert.True((At60[i] - At30[i]).magnitude < 0.01f, i + ": " + At60[i].x + " " + At30[i].x);
		}
	}

	[Fact]
	public void AimerFollowsMouseOrRightStickAndInputSwitchesBothWays(){
		StartGame();
		Unity.Command("mouse 600 300");
		Run(1);
		Assert.Equal(Camera.main.transform.position.x + 2, Ship.Aimer.transform.position.x, 3);
		Unity.Command("axis RightStickHorizontal 1");
		Run(120);
		Assert.Equal(InputTypes.GamePad, InputManager.LastUsedInput);
		Assert.Equal(1.5f, (Ship.Aimer.transform.position - Manager.Player.transform.position).x, 2);
		Unity.Command("axis RightStickHorizontal 0");
		Unity.Command("mouse 200 300");
		Run(1);
		Assert.Equal(InputTypes.MouseKeys, InputManager.LastUsedInput);
		Assert.Equal(Camera.main.transform.position.x - 2, Ship.Aimer.transform.position.x, 3);
	}

	[Fact]
	public void MachineGunFiresEveryShotDelayTowardAimerAndBulletsLastThreeSeconds(){
		StartGame();
		ClearSky();
		Unity.Command("mouse 800 300");
		Run(120);
		Unity.Command("button 0 1");
		Run(60);
		GameObject[] Bullets = Clones("Bullet");
		Assert.Equal(10, Bullets.Length);
		Assert.True(Bullets.Last().transform.up.x > 0.9f);
		Unity.Command("button 0 0");
		Run(181);
		Assert.Empty(Clones("Bullet"));
	}

	[Fact]
	public void MissilesFireOnceASecondAtTheAimerOrNearestMetorInRange(){
		StartGame();
		ClearSky();
		Unity.Command("mouse 600 300");
		Unity.Command("button 1 1");
		Run(120);
		Assert.Equal(2, Clones("Missile").Length);
		Assert.True((Clones("Missile")[0].transform.position - Ship.Aimer.transform.position).magnitude < 0.3f);
		Unity.Command("button 1 0");

		//With the gamepad nothing is locked out of range
		Unity.Command("axis RightStickHorizontal 1");
		Run(200);
		Unity.Command("axis LeftTrigger 1");
		Run(70);
		Assert.Empty(Clones("Missile"));
		MetorController Near = PlaceMetor(0, 3, 0);
		float Health = Near.Health;
		Run(60);
		Assert.Equal(Health - 10, Near.Health);
		Assert.Empty(Clones("Missile"));
	}

	[Fact]
	public void FiringWithGamepadRumblesEachWeaponsMotorThenStops(){
		StartGame();
		ClearSky();
		PlaceMetor(0, 3, 0);
		Unity.Command("axis RightTrigger 1");
		Unity.Command("axis LeftTrigger 1");
		Assert.EndsWith("rumble left 1 right 1", Run(2));
		Unity.Command("axis RightTrigger 0");
		Unity.Command("axis LeftTrigger 0");
		Assert.EndsWith("rumble left 1 right 0", Run(5));
		Assert.EndsWith("rumble left 0 right 0", Run(45));
	}

	[Fact]
	public void BulletsWearDownAMetorThatExplodesIntoScrapAndGoes(){
		StartGame();
		ClearSky();
		Unity.Command("mouse 800 300");
		Run(120);
		MetorController Metor = PlaceMetor(0, 3, 0);
		float Health = Metor.Health;
		Unity.Command("button 0 1");
		for(int i = 0; i < 60 && Metor.Health == Health; i++){
			Run(1);
		}
		//A bullet that stays on the metor hits once
		Run(2);
		Assert.Equal(Health - 1, Metor.Health);
		EnemyManager Enemies = Camera.main.GetComponent<EnemyManager>();
		Assert.NotNull(Enemies.FindClosestEnemyToPoint(Metor.transform.position, 1));
		for(int i = 0; i < 120 && Metor.Health > 0; i++){
			Run(1);
		}
		Assert.Null(Enemies.FindClosestEnemyToPoint(Metor.transform.position, 1));
		Unity.Command("button 0 0");
		Run(1);
		Assert.False(Metor.renderer.enabled);
		Assert.Equal(Mathf.CeilToInt(Health * 0.5f), Clones("Scrap").Length);
		Assert.All(Clones("Scrap"), s => Assert.Equal(0, (s.transform.position - Metor.transform.position).magnitude, 2));
		Run(50);
		Assert.True(Metor != null);
		Run(15);
		Assert.True(Metor == null);
	}

	[Fact]
	public void ScrapNearTheShipIsPulledInAndCountedWhileFarScrapDrifts(){
		StartGame();
		ClearSky();
		Manager.DropScrap(new Vector3(1.5f, 0, 0), 3);
		Manager.DropScrap(new Vector3(6, 0, 0), 1);
		Assert.StartsWith("Health: 16\nShield: 32\nREZ: 0\nScrap: 3\n", Run(120));
		GameObject Far = Clones("Scrap").Single();
		Assert.NotEqual(6f, Far.transform.position.x);
		Assert.True(Far.transform.position.x > 5);
	}

	[Fact]
	public void MetorsCostTheShieldThenHealthAndWearOrbsDown(){
		StartGame();
		ClearSky();
		Run(300);
		PlaceMetor(0, 0, 0).Health = 30.5f;
		Assert.StartsWith("Health: 16\nShield: 1\n", Run(2));
		PlaceMetor(1, 0, 0).Health = 5.2f;
		Assert.StartsWith("Health: 11\nShield: 0\n", Run(2));

		MissileOrbController Orb = Manager.Player.GetComponentsInChildren<MissileOrbController>().Single();
		MetorController Metor = PlaceMetor(2, Orb.transform.position.x, Orb.transform.position.y);
		Metor.transform.localScale = new Vector3(0.2f, 0.2f, 0);
		Metor.Health = 24.5f;
		Run(3);
		Assert.Equal(0, Metor.Health);
		Assert.True(Orb == null);

		//Firing the lost orb fails inside that frame only, as in Unity
		Unity.Command("button 1 1");
		Assert.StartsWith("Health: 11\n", Run(2));
		Assert.Empty(Clones("Missile"));
	}

	[Fact]
	public void ShieldRegainsOneEveryPointSevenSecondsAndShowsAsAlpha(){
		StartGame();
		ClearSky();
		Manager.DamagePlayer(10);
		Assert.StartsWith("Health: 16\nShield: 22\n", Run(1));
		Assert.StartsWith("Health: 16\nShield: 23\n", Run(43));
		Assert.Equal(23f / 32, Manager.Player.GetComponentsInChildren<ParticleSystem>()[0].startColor.a, 5);
		Assert.StartsWith("Health: 16\nShield: 32\n", Run(600));
	}

	[Fact]
	public void HealthAtZeroDestroysTheShipAndShowsGameOver(){
		StartGame();
		Manager.DamagePlayer(48);
		Assert.Equal("GAME OVER", Run(2).Split('\n')[0]);
		Assert.True(Manager.Player == null);
	}

	[Fact]
	public void UntaggedCollidersChangeNothing(){
		StartGame();
		ClearSky();
		MetorController First = PlaceMetor(0, 5, 5), Second = PlaceMetor(1, 5.1f, 5);
		Manager.DropScrap(new Vector3(5, 5, 0), 1);
		float Health = First.Health;
		Run(2);
		Assert.Equal(Health, First.Health);
		Assert.True(First.renderer.enabled && Second.renderer.enabled);
		Assert.Single(Clones("Scrap"));
		Assert.NotNull(Camera.main.GetComponent<EnemyManager>().FindClosestEnemyToPoint(new Vector3(5, 5, 0), 1));
	}
}
