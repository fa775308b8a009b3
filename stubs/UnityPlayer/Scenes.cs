//Stand-in for the project's Unity scenes and prefabs, which are not written: art is a blank placeholder
using UnityEngine;

static class Scenes {

	public static void Register(){
		Engine.Scenes["MainMenu"] = () => {
			MainMenu Menu = MainCamera().AddComponent<MainMenu>();
			Menu.Title = new Texture2D(256, 64);
			Menu.StartButton = new GUIStyle();
			Menu.ExitButton = new GUIStyle();
		};
		Engine.Scenes["TestArea"] = () => {
			GameObject Holder = MainCamera();
			Holder.transform.position = new Vector3(0, 0, -10);
			Holder.AddComponent<GameManager>();
		};

		Resources.Prefabs["Prefabs/Player"] = Prefab => {
			Body(Prefab, "Player", 0.5f);
			PlayerController Controller = Prefab.AddComponent<PlayerController>();
			Child(Prefab, "Shield").AddComponent<ParticleSystem>();
			Controller.Aimer = Child(Prefab, "Aimer");
		};
		Resources.Prefabs["Prefabs/MachineGunOrb"] = Prefab => {
			Body(Prefab, "Orb", 0.15f);
			Prefab.AddComponent<MachineGunOrbController>();
			Prefab.AddComponent<ParticleSystem>();
		};
		Resources.Prefabs["Prefabs/MissileOrb"] = Prefab => {
			Body(Prefab, "Orb", 0.15f);
			Prefab.AddComponent<MissileOrbController>();
			Prefab.AddComponent<ParticleSystem>();
		};
		Resources.Prefabs["Prefabs/Bullet"] = Prefab => {
			Body(Prefab, "Projectile", 0.05f);
			Prefab.AddComponent<ProjectileController>();
		};
		Resources.Prefabs["Prefabs/Missile"] = Prefab => {
			Body(Prefab, "Projectile", 0.1f);
			Prefab.AddComponent<ProjectileController>();
		};
		Resources.Prefabs["Prefabs/Metor"] = Prefab => {
			Body(Prefab, "Untagged", 0.5f);
			Prefab.AddComponent<MetorController>();
			Prefab.AddComponent<ParticleSystem>().loop = false;
		};
		Resources.Prefabs["Prefabs/Scrap"] = Prefab => {
			Body(Prefab, "Untagged", 0.1f);
			Prefab.AddComponent<ScrapController>();
		};
	}

	static GameObject MainCamera(){
		GameObject Holder = new GameObject("Main Camera");
		Holder.tag = "MainCamera";
		Holder.AddComponent<Camera>();
		return Holder;
	}

	//Tag, blank renderer and collider radius
	static void Body(GameObject _Prefab, string _Tag, float _Radius){
		_Prefab.tag = _Tag;
		_Prefab.AddComponent<Renderer>();
		_Prefab.AddComponent<Collider>().radius = _Radius;
	}

	static GameObject Child(GameObject _Parent, string _Name){
		GameObject Added = new GameObject(_Name);
		Added.transform.parent = _Parent.transform;
		return Added;
	}
}
