using UnityEngine;

public class Planes_Destroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider Other)
	{
		// Only colliders tagged "plane" are logged; nothing else happens on entry.
		if(Other.gameObject.tag == "plane"){
			Debug.Log ("Trigger Enetr");
		}
		

		
	}
	
}
