/*
 * Ends the round when a collider tagged Car15 or Truck enters this trigger. It writes a game-over
 * flag to PlayerPrefs almost at once. Two seconds later it hides the canvases and truck audio,
 * raises Gameovr and stops time, and OnGUI then shows restart and main-menu buttons. Start resets
 * the stored flag to 0 on each scene load.
 */
using UnityEngine;


public class Gameover : MonoBehaviour {

	public Texture gameOver;
	public Texture gameOver1;
	public GUISkin guiSkin;
	public bool Gameovr;
	public GameObject Truckcanvas;
	public GameObject CarCanvas;
	public GameObject TruckAudio;
	private bool isgameover_Ads =true;

		// Use this for initialization
	void Start () {
	
		Time.timeScale = 1f;
		PlayerPrefs.SetInt ("gameover_ads", 0);
		GetComponent<AudioSource>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider Other)

	{
		if (Other.gameObject.tag == "Car15" ||Other.gameObject.tag == "Truck" )
		{
			// Invoke delays run on scaled time, so a pause before they fire postpones them.
			// Repeated hits schedule repeated calls, which the once-only flag and the repeatable
			// handlers absorb.
			Invoke("gameoverads",0.01f);
			Invoke("GamOvr",2f);
			Invoke("GameStop",2f);
		}
	

	}

	void GamOvr()
	{
		Gameovr = true;
		 
		CarCanvas.SetActive(false);
		Truckcanvas.SetActive (false);
		TruckAudio.SetActive(false);
	
		
	}

	void gameoverads()
	{
		if(isgameover_Ads == true)
		{
			
			PlayerPrefs.SetInt ("gameover_ads", 1);
			 
			isgameover_Ads = false;
		}
			}

	void OnGUI()
	{

		if(Gameovr)
		{
			// Set on every GUI pass so time stays frozen for as long as the panel shows.
			Time.timeScale = 0f;
			GetComponent<AudioSource>().enabled = false;

			GUI.skin = guiSkin;

			if (GUI.Button(new Rect(Screen.width * 0.188f, Screen.height*0.35f, Screen.width*0.52f, Screen.height*0.18f), string.Empty,guiSkin.customStyles[3] ))
			{
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;
			}
			if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height*0.6f, Screen.width*0.52f, Screen.height*0.18f), string.Empty,guiSkin.customStyles[4] ))
			{
				Application.LoadLevel(0);
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;

			}
			GUI.DrawTexture(new Rect(0,0,Screen.width*0.5f,Screen.height*0.999f),gameOver);
			GUI.DrawTexture(new Rect(Screen.width*0.03f,Screen.height*0.08f,Screen.width*0.38f,Screen.height*0.74f),gameOver1);
		
		}
		

	}//onGUI
	void GameStop()
	{
		Time.timeScale = 0f;
	}
}
