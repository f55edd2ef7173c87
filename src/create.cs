using UnityEngine;

public class create : MonoBehaviour {

	public GameObject BGM;

	public create(){

	}

	public void Awake(){
		// Turns on this scene's BGM only when no active BGMer object exists yet, so the music is
		// not doubled.
		if (GameObject.Find("BGMer") == false) {
			BGM.SetActive(true);
		}
	}


	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
