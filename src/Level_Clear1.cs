/*
 * Handles level completion for scenes that have only a truck canvas. A collider tagged "Truck"
 * triggers lvlclrads, which sets "level_ads" once, and one second later lvlclr, which hides the
 * truck canvas and audio and sets LevelClear. OnGUI then records progress, draws one completion
 * texture with next, retry and menu buttons stacked below it, and schedules GameStop to freeze
 * time.
 */
using UnityEngine;

public class Level_Clear1 : MonoBehaviour {
	
	public GUISkin guiSkin;
    public Texture level_Complete1; 
	public bool LevelClear ;
  public GameObject TruckAudio;
  public GameObject Truckcanvas;
  /// <summary>
  /// Limits the "level_ads" write to a single time for this instance.
  /// </summary>
  bool isLevelClr_Ads=true;
	
	// Use this for initialization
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
			
			Invoke("GameStop",1f);
			
			GUI.skin = guiSkin;
			
				 
			 
				 
				// Only raises saved progress, never lowers it. For example, scene 4 with 1 stored
				// saves 3.
				if(Application.loadedLevel>PlayerPrefs.GetInt("LevelsCompleted1"))
				{
				PlayerPrefs.SetInt("LevelsCompleted1",Application.loadedLevel-1);
				}
				
				GUI.DrawTexture (new Rect (Screen.width * 0.3f,Screen.height * 0.02f,Screen.width * 0.4f,Screen.height * 0.6f),level_Complete1);	
				
				
		
			if (GUI.Button (new Rect (Screen.width * 0.35f,Screen.height * 0.38f,Screen.width * 0.3f,Screen.height*0.14f), string.Empty,guiSkin.customStyles [5])) 
			{
				// Undoes the freeze from GameStop so the next scene runs at normal speed.
				Time.timeScale =1;
				Application.LoadLevel(Application.loadedLevel+1);
				GetComponent<AudioSource>().enabled = true;
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.35f,Screen.height * 0.55f,Screen.width * 0.3f,Screen.height*0.14f), string.Empty,guiSkin.customStyles [3])) 
			{
				Time.timeScale =1;
			Application.LoadLevel(Application.loadedLevel);
			GetComponent<AudioSource>().enabled = true;
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.35f,Screen.height * 0.72f,Screen.width * 0.3f,Screen.height*0.14f), string.Empty,guiSkin.customStyles [4])) 
			{
				Time.timeScale =1;
				Application.LoadLevel(0);
				GetComponent<AudioSource>().enabled = true;
			}

			
			
		}
	}
	void GameStop()
	{
		Time.timeScale =0;
	}
}
