/*
 * Runs the same collision-driven game over as the other handler, but for one truck canvas and a
 * centred panel. PlayerPrefs gameover_ads is set to 1 once, after 0.01 seconds. Two seconds later
 * GamOvr shows the panel and GameStop zeroes timeScale, which this OnGUI does not hold itself.
 */
using UnityEngine;


public class Gameover1 : MonoBehaviour {
	
	public Texture gameOver1;
	public GUISkin guiSkin;
	public bool Gameovr;
	public GameObject Truckcanvas;
	public GameObject TruckAudio;
	/// <summary>
	/// Guards gameoverads so the PlayerPrefs write happens once per instance, however many hits
	/// occur.
	/// </summary>
	private bool isgameover_Ads =true;
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("gameover_ads", 0);
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider Other)
		
	{
		if (Other.gameObject.tag == "Car15" ||Other.gameObject.tag == "Truck" )
		{
			Invoke("gameoverads",0.01f);
			Invoke("GamOvr",2f);
			Invoke("GameStop",2f);
		}
		
		
	}
	
	void GamOvr()
	{
		Gameovr = true;
		
		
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
			
			
			GUI.skin = guiSkin;
			GUI.DrawTexture(new Rect(Screen.width*0.3f,Screen.height*0.02f,Screen.width*0.4f,Screen.height*0.6f),gameOver1);
			if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height*0.4f, Screen.width*0.25f, Screen.height*0.14f), string.Empty,guiSkin.customStyles[3] ))
			{
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;
			}
			if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height*0.62f, Screen.width*0.25f, Screen.height*0.14f), string.Empty,guiSkin.customStyles[4] ))
			{
				// Time is reset alongside the load so the chosen scene does not start frozen.
				Application.LoadLevel(0);
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;
				
			}
			
		}
		
		
	}//onGUI
	void GameStop()
	{
		Time.timeScale = 0f;
	}}
