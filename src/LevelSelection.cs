/*
 * Unlocks level buttons from saved progress and shows one of two level-select panels. Awake shows
 * only the panel at currP and enables buttons up to the count saved under "LevelsCompleted1".
 * NextPage and PreviousPage swap the visible panel. StartLevel and the Escape key load a scene and
 * call Load to show the handheld activity indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	private int completedLevels;
	public Button[] lvlBtns;
	public AudioClip clickSound;
	/// <summary>
	/// The unlock loop's counter is a field that starts at zero, so Awake unlocks buttons from the
	/// first one onward.
	/// </summary>
	private int i;

	public GameObject[]	Panels;
	/// <summary>
	/// Starts at zero, so the first panel is the one left active.
	/// </summary>
	int currP;
	// Use this for initialization
	void Awake () 
	{

		for (int a = 0; a < Panels.Length; a++)
        {
            
            Panels[a].SetActive(false);
        }
        Panels[currP].SetActive(true);

		completedLevels = PlayerPrefs.GetInt("LevelsCompleted1", 0);
		// Enables completedLevels + 1 buttons, capped at the array length. For example, with 2
		// levels completed, buttons 0, 1 and 2 become interactable.
		while ( i <= completedLevels && i < lvlBtns.Length)
		{
			lvlBtns[i].interactable = true;
			i++;
		}
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		    Load();
			Application.LoadLevel(0);
			if(PlayerPrefs.GetInt("Sound",1) == 1)
			{
			AudioSource.PlayClipAtPoint(clickSound, transform.position);
			}
		}
	}
	public void StartLevel(string level)
	{
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
			AudioSource.PlayClipAtPoint(clickSound, transform.position);
		}
		Application.LoadLevel(level);
		Load();
	}
	public void NextPage()
	{
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
		AudioSource.PlayClipAtPoint(clickSound, transform.position);
		}
		Panels [currP].SetActive(false);
		// Wraps between panel indices 0 and 1 only, however many panels are assigned.
		if(currP==1)
		currP=0;
		else
		currP++;
		Panels[currP].SetActive(true);
	}
	public void PreviousPage()
	{
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
		AudioSource.PlayClipAtPoint(clickSound, transform.position);
		}
		Panels [currP].SetActive(false);
		if(currP==0)
		currP=1;
		else
		currP--;
		
		Panels[currP].SetActive(true);
	}
	void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();	
	}
}
