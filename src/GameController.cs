/*
 * Runs an in-game pause menu drawn on each GUI pass. A top-left button sets the shared static
 * isPause flag and silences audio. While the flag holds, OnGUI hides the truck and car canvases,
 * freezes time and offers resume, restart and main-menu buttons; Escape in Update also resumes.
 * Each of these exits sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Static, so one value is shared by every instance of this class.
	/// </summary>
	static public bool isPause;
	private AudioClip buttonClick;
	public Texture pause;
	public Texture pause1;
	public GUISkin guiSkin;
	public GameObject Truckcanvas;
	public GameObject CarCanvas;
	public GameObject TruckAudio;
	private bool GameOver_Ads = true;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		isPause =false;
		GetComponent<AudioSource>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape only resumes here; opening the menu goes through the GUI button alone.
		if (Input.GetKeyDown(KeyCode.Escape) && isPause)
		{
			isPause = false;
			Time.timeScale = 1f;
			GetComponent<AudioSource>().enabled = true;
			TruckAudio.SetActive (true);
			Truckcanvas.SetActive(true);
			CarCanvas.SetActive(true);
		}

	}

	void OnGUI()
	{
		GUI.skin = guiSkin;

		// Rects scale with the screen: on 1920x1080 this button sits at (19.2, 75.6) and measures
		// 153.6 by 129.6 pixels. Using custom styles 1 to 4 requires the skin to hold at least
		// five custom styles.
		if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height*0.07f, Screen.width*0.08f, Screen.height*0.12f), string.Empty,guiSkin.customStyles[1] ))
		{
			isPause = true;
			TruckAudio.SetActive (false);
			GetComponent<AudioSource>().enabled = false;

		}
		if(isPause)
		{
			CarCanvas.SetActive (false);
			Truckcanvas.SetActive(false);
			Time.timeScale = 0f;
			if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height*0.26f, Screen.width*0.52f, Screen.height*0.18f), string.Empty,guiSkin.customStyles[2] ))
			{
				isPause = false;
				Time.timeScale = 1f;
				GetComponent<AudioSource>().enabled = true;

					TruckAudio.SetActive (true);
					Truckcanvas.SetActive(true);
					CarCanvas.SetActive(true);
			}
			if (GUI.Button(new Rect(Screen.width * 0.13f, Screen.height*0.51f, Screen.width*0.52f, Screen.height*0.18f), string.Empty,guiSkin.customStyles[3] ))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
				GetComponent<AudioSource>().enabled = true;
				isPause = false;


			}
			if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height*0.76f, Screen.width*0.52f, Screen.height*0.18f), string.Empty,guiSkin.customStyles[4] ))
			{
				GetComponent<AudioSource>().enabled = true;
				Time.timeScale = 1f;
				Application.LoadLevel(0);
				isPause = false;
			}
			GUI.DrawTexture(new Rect(0,0,Screen.width*0.5f,Screen.height*0.999f) , pause);
			GUI.DrawTexture(new Rect(Screen.width*0.025f,Screen.height*0.05f,Screen.width*0.38f,Screen.height*0.74f),pause1);
		}







	}//onGUI









}
