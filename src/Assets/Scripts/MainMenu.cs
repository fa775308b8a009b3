using UnityEngine;

public class MainMenu: MonoBehaviour
{
	public Texture2D Title;
	public GUIStyle StartButton;
	public GUIStyle ExitButton;

	float HalfScreenWidth;
	float HalfScreenHeight;
	
	// Use this for initialization
	void Start ()
	{
		
	}

	void Awake(){
		//Get half position of screen
		HalfScreenWidth = Screen.width/2;
		HalfScreenHeight = Screen.height/2;

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	void OnGUI ()
	{
		//Draw the games name
		GUI.Label(new Rect(HalfScreenWidth - (Title.width / 2)+13, HalfScreenHeight - (Title.height), Title.width, Title.height), Title);

		//Draw the buttons
		if(GUI.Button(new Rect(HalfScreenWidth - 129, HalfScreenHeight, 109, 63), "Start", StartButton))
		{
			//Start the game to View the TestArea scene
			Application.LoadLevel("TestArea");
		}
		
		//Draw the exit button
		if(GUI.Button(new Rect(HalfScreenWidth  + 20, HalfScreenHeight , 109, 69), "Exit", ExitButton))
		{
			//Exit the game
			Application.Quit();
		}
	}
};
