/*
 * Plays background music that persists across scene loads if a GameObject named BGMer exists,
 * starting or stopping it each frame by active scene name and the once flag; Escape fades Title to
 * Collection and any other scene to Title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BGM : MonoBehaviour {

	public void Awake(){

		if( !GameObject.Find( "BGMer" ) ){
			Destroy(this.gameObject);
		}else{
			Object.DontDestroyOnLoad(this.gameObject);
		}
	
	}
	AudioSource aud;

	bool once=true;
	float leftTime;
	void Start () {
		aud=GetComponent<AudioSource>();

	}

	void Update () {
		
		if(SceneManager.GetActiveScene().name=="Title" && (once==false || !aud.isPlaying)){
			once=true;
			aud.Play();
		}
		// Entering Main sets once to false, so the track restarts only on the first Main frame and
		// Title later replays it.
		if(SceneManager.GetActiveScene().name=="Main" && once==true){
			once=false;
			aud.Stop();
			aud.Play();
		}
		if(SceneManager.GetActiveScene().name=="Result"){
			aud.Stop();
			once=true;
		}
		if(SceneManager.GetActiveScene().name=="Title"){
			if(Input.GetKeyDown(KeyCode.Escape))FadeManager.Instance.LoadScene("Collection",0.5f);
		}else if(SceneManager.GetActiveScene().name!="Title"){
			if(Input.GetKeyDown(KeyCode.Escape))FadeManager.Instance.LoadScene("Title",0.5f);
		}
	
	}
}
