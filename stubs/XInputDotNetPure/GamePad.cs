//Stand-in for the XInputDotNetPure rumble plug-in: keeps the motor levels instead of sending them to a pad
namespace XInputDotNetPure {

	public enum PlayerIndex {
		One
	}

	public static class GamePad {
		//Motor levels last sent, 0 to 1
		public static float LeftMotor;
		public static float RightMotor;

		public static void SetVibration(PlayerIndex _Player, float _LeftMotor, float _RightMotor){
			LeftMotor = _LeftMotor;
			RightMotor = _RightMotor;
		}
	}
}
