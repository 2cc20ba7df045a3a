/*
 * Ends a level when an object tagged "Truck" enters this trigger. OnTriggerEnter schedules
 * lvlclrads almost at once, which sets "level_ads" to 1. One second later it runs lvlclr, which
 * hides the truck and car canvases and the truck audio and sets LevelClear. While LevelClear
 * holds, OnGUI saves progress, draws the completion screen with next, retry and menu buttons, and
 * schedules GameStop.
 */
using UnityEngine;

public class Level_Clear : MonoBehaviour {
	
	public GUISkin guiSkin;
	public Texture level_Complete;
     public Texture level_Complete1; 
	public bool LevelClear ;
	public GameObject Truckcanvas;
	public GameObject CarCanvas;
	public GameObject TruckAudio;
	/// <summary>
	/// Makes "level_ads" get set to 1 at most once per instance after the Start reset.
	/// </summary>
	bool isLevelClr_Ads=true;
	
	void Start () {
		 
		PlayerPrefs.SetInt ("level_ads", 0);
		
		 
		
	}
	
	void OnTriggerEnter (Collider Other)
	{
		if (Other.gameObject.tag == "Truck") 
		{
			Invoke("lvlclrads",0.01f);
			Invoke ("lvlclr",1f);
		}
		
	
	}
	
	
	void lvlclr ()
	
{
	 
	LevelClear = true;
  
  CarCanvas.SetActive(false);
  Truckcanvas.SetActive(false);
  TruckAudio.SetActive(false);
 
	
}

void lvlclrads ()
{
	if(isLevelClr_Ads==true)
	{
	PlayerPrefs.SetInt ("level_ads", 1);
	isLevelClr_Ads=false;
	}
}
 
		
	void OnGUI()

	{
		if (LevelClear)
		{
			
			// This runs on every OnGUI pass while LevelClear holds, and each pass schedules
			// another freeze.
			Invoke("GameStop",1f);
			
			GUI.skin = guiSkin;
			
		 
			
				 
				if(Application.loadedLevel>PlayerPrefs.GetInt("LevelsCompleted1"))
				{
				// Saves the scene index minus one. For example, clearing scene 3 with 1 stored
				// saves 2, which unlocks the third button on the level-select screen.
				PlayerPrefs.SetInt("LevelsCompleted1",Application.loadedLevel-1);
				}
				
		
			if (GUI.Button (new Rect (Screen.width * 0.22f,Screen.height * 0.26f,Screen.width * 0.52f,Screen.height*0.18f), string.Empty,guiSkin.customStyles [5])) 
			{
				// Restores time before loading, because GameStop may already have set it to zero.
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel + 1);
				GetComponent<AudioSource>().enabled = true;
	  			TruckAudio.SetActive(true);
			
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.13f,Screen.height * 0.51f,Screen.width * 0.52f,Screen.height*0.18f), string.Empty,guiSkin.customStyles [3])) 
			{
				Time.timeScale = 1;
				Application.LoadLevel (Application.loadedLevel);
				GetComponent<AudioSource>().enabled = true;
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.01f,Screen.height * 0.76f,Screen.width * 0.52f,Screen.height * 0.18f), string.Empty,guiSkin.customStyles [4])) 
			{
				Time.timeScale = 1;
				Application.LoadLevel (0);
				GetComponent<AudioSource>().enabled = true;
			}
			
			GUI.DrawTexture (new Rect (0,0,Screen.width * 0.5f,Screen.height * 0.999f),level_Complete);
							GUI.DrawTexture (new Rect (Screen.width * 0.025f,Screen.height * 0.05f,Screen.width * 0.38f,Screen.height *0.74f),level_Complete1);	
		}
	}
	void GameStop()
	{
		Time.timeScale =0;
	}
}
