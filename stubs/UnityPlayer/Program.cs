//Stand-in for the Unity player: builds the project's scenes and runs their frames on commands read from standard input
using System;
using System.Linq;
using UnityEngine;
using XInputDotNetPure;

public class Player {
	//A click holds mouse button 0 for one frame
	bool ReleaseClick;

	public Player(int _Seed){
		Scenes.Register();
		GamePad.SetVibration(PlayerIndex.One, 0, 0);
		Engine.Boot("MainMenu", _Seed);
	}

	//Carries out one command and returns what it prints
	public string Command(string _Line){
		string[] Words = _Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(Words[0]){
		case "axis":
			Input.Axes[Words[1]] = float.Parse(Words[2]);
			return "";
		case "mouse":
			Input.mousePosition = new Vector3(float.Parse(Words[1]), float.Parse(Words[2]), 0);
			return "";
		case "button":
			int Button = int.Parse(Words[1]);
			Input.ButtonsDown[Button] |= Words[2] == "1" && !Input.Buttons[Button];
			Input.Buttons[Button] = Words[2] == "1";
			return "";
		case "key":
			Input.KeysDown.Add(Enum.Parse<KeyCode>(Words[1]));
			return "";
		case "click":
			Command("mouse " + Words[1] + " " + Words[2]);
			Input.Buttons[0] = Input.ButtonsDown[0] = ReleaseClick = true;
			return "";
		case "run":
			for(int i = 0; i < int.Parse(Words[1]) && !Application.HasQuit; i++){
				Engine.Frame();
				if(ReleaseClick){
					Input.Buttons[0] = ReleaseClick = false;
				}
			}
			return string.Join("\n", GUI.Drawn) + "\nrumble left " + GamePad.LeftMotor + " right " + GamePad.RightMotor;
		case "show":
			return string.Join("\n", Engine.Objects.Select(g => g.name + " " + g.transform.position.x.ToString("0.00") + " " + g.transform.position.y.ToString("0.00")
				+ (g.renderer != null && !g.renderer.enabled ? " hidden" : "")));
		}
		return "unknown command: " + _Line;
	}

	public static void Main(string[] _Args){
		Player Unity = new Player(_Args.Length == 2 && _Args[0] == "--seed" ? int.Parse(_Args[1]) : 0);
		string Line;
		while(!Application.HasQuit && (Line = Console.ReadLine()) != null){
			string Output = Line.Trim() == "" ? "" : Unity.Command(Line);
			if(Output != ""){
				Console.WriteLine(Output);
			}
		}
		Console.WriteLine(Application.HasQuit ? "Application.Quit: the player closes" : "end of input: the player closes");
	}
}
