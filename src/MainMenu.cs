/*
 * Drives the main menu. Escape swaps the main panel for a quit panel, whose buttons either quit
 * the application or restore the main panel. Other buttons load scene 1 or open web pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	
	public GameObject MainMnu;
	public GameObject QuitMnu;
	public Toggle SoundToggle;
	public Toggle MusicToggle;
	public AudioClip clickSnd;
	
	// Update is called once per frame
	void Update () {
		
		// This only acts while the main panel is visible, so pressing Escape on the quit panel
		// does nothing.
		if(Input.GetKeyDown(KeyCode.Escape) && MainMnu.activeSelf)
		{
			
			MainMnu.SetActive(false);
			QuitMnu.SetActive(true);
			
		}
		
	}
		
	public void MainPlayClick()
{
        
		 
		Application.LoadLevel(1);
		MainMnu.SetActive(false);
	
}
	public void More()
{
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=IxraVo");
	
}
	
	public void Rate()
{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixravo.pkcargotruckdriver");
	
}
	
	public void QuitYesClick()
	{
		Application.Quit();
	}
	
	public void QuitNoClick()
	{
		
		QuitMnu.SetActive(false);
		MainMnu.SetActive(true);
		
	}
}
