/*
 * Follows the same pause flow as the other controller, but with a single truck canvas and a
 * centred menu panel. The pause button sets the static isPause and mutes audio. While paused, each
 * GUI pass hides the canvas and zeroes timeScale. Resume or Escape restores the canvas, audio and
 * time.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameController1 : MonoBehaviour {
	static public bool isPause;
	private AudioClip buttonClick;

	public Texture pause1;

	public GUISkin guiSkin;
	public GameObject Truckcanvas;
	public GameObject TruckAudio;
	
	// Use this for initialization
	void Start () {
		// Time.timeScale is global and persists across scene loads, so a fresh scene starts
		// unpaused here.
		Time.timeScale = 1f;
		isPause =false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && isPause)
		{
			isPause = false;
			Time.timeScale = 1f;
			GetComponent<AudioSource>().enabled = true;
			TruckAudio.SetActive (true);
			Truckcanvas.SetActive(true);
		}
		
	}
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height*0.07f, Screen.width*0.08f, Screen.height*0.12f), string.Empty,guiSkin.customStyles[1] ))
		{
			GetComponent<AudioSource>().enabled = false;
			isPause = true;

				TruckAudio.SetActive (false);

		
		}
		if(isPause)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.3f,Screen.height*0.02f,Screen.width*0.4f,Screen.height*0.6f),pause1);
Truckcanvas.SetActive(false);
			// Held at zero on every GUI pass; only resume (or Escape), restart or main menu set it back to 1.
			Time.timeScale = 0f;
			
			// The three buttons share x 0.35 and width 0.3 and step down the screen: on a
			// 1000-pixel-high screen they start at 380, 550 and 720, each 140 high.
			if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height*0.38f, Screen.width*0.3f, Screen.height*0.14f), string.Empty,guiSkin.customStyles[2] ))
			{
				isPause = false;
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;

					TruckAudio.SetActive (true);
					Truckcanvas.SetActive(true);
			}
			if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height*0.55f, Screen.width*0.3f, Screen.height*0.14f), string.Empty,guiSkin.customStyles[3] ))
			{
				// Time is restored along with the load so the reloaded scene does not start
				// frozen.
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
				isPause = false;
				
				
			}
			if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height*0.72f, Screen.width*0.3f, Screen.height*0.14f), string.Empty,guiSkin.customStyles[4] ))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(0);
				isPause = false;
			}
		
		}
		
		
		
		
		
		
		

		
	}//onGUI
	
	
	
	
	
	
	}
