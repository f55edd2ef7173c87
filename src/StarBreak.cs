using UnityEngine;

/// <summary>
/// Crash effect whose sound is played only on request.
/// </summary>
public class StarBreak : MonoBehaviour{
	
	//星が壊れたときの効果音
	public AudioSource AS=null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//外部から効果音を鳴らすように指示
	public void SoundPlay()
	{
		//一応AudioSourceさんを初期化
		AS =this.gameObject.GetComponent<AudioSource> ();
		// Needs an AudioSource on the same object.
		AS.Play ();

	}
}
