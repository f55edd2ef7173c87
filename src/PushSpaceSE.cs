using UnityEngine;

public class PushSpaceSE : MonoBehaviour {
	private AudioClip audioClip;

	private AudioSource audioSource;

	/// <summary>
	/// Latches after the first press, so the sound plays once per scene.
	/// </summary>
	private bool isPlay;

	// Use this for initialization
	void Start () {
		audioSource =GetComponent<AudioSource> ();

		isPlay = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Space)&&isPlay==false) {
			audioSource.Play ();
			isPlay = true;
		}
	}
}
