using UnityEngine;
using XInputDotNetPure;

public class InputManager : MonoBehaviour {

	//Input the player and orbs aim with
	public static InputTypes LastUsedInput = InputTypes.MouseKeys;

	//Rumble time left on each motor
	float LeftMotorTimer;
	float RightMotorTimer;

	Vector3 MouseLastPosition;

	//Reference to the game manager for its player
	GameManager GMRef;

	// Use this for initialization
	void Start () {
		GMRef = GetComponent<GameManager>();
		MouseLastPosition = Input.mousePosition;
	}

	// Update is called once per frame
	void Update () {
		//Switch to the gamepad when its right stick or a trigger moves
		if(Input.GetAxis("RightStickHorizontal") != 0 || Input.GetAxis("RightStickVertical") != 0 || Input.GetAxis("RightTrigger") != 0 || Input.GetAxis("LeftTrigger") != 0){
			LastUsedInput = InputTypes.GamePad;
		}

		//Switch back to mouse and keys when the mouse moves or clicks
		if(Input.mousePosition != MouseLastPosition || Input.GetMouseButton(0) || Input.GetMouseButton(1)){
			LastUsedInput = InputTypes.MouseKeys;
			MouseLastPosition = Input.mousePosition;
		}

		//Fly and fire the player while it lives
		if(GMRef.Player != null){
			PlayerController Controller = GMRef.Player.GetComponent<PlayerController>();
			Controller.UpdateVelocity(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

			//Each trigger fires the weapon on its side
			if(Input.GetMouseButton(0) || Input.GetAxis("RightTrigger") > 0){
				Controller.FireWeapon(WeaponPositions.Primary);
			}
			if(Input.GetMouseButton(1) || Input.GetAxis("LeftTrigger") > 0){
				Controller.FireWeapon(WeaponPositions.Secondary);
			}
		}

		//Run the motors until their time is up
		LeftMotorTimer -= Time.deltaTime;
		RightMotorTimer -= Time.deltaTime;
		GamePad.SetVibration(PlayerIndex.One, LeftMotorTimer > 0 ? 1 : 0, RightMotorTimer > 0 ? 1 : 0);
	}

	//Rumble the left or right motor at full strength for a time
	public void VibrateController(string _Motor, float _Time){
		if(_Motor == "Left"){
			LeftMotorTimer = _Time;
		}
		if(_Motor == "Right"){
			RightMotorTimer = _Time;
		}
	}
}
