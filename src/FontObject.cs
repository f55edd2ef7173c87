using UnityEngine;

/// <summary>
/// Pop-up that removes itself after just over one second.
/// </summary>
public class FontObject : MonoBehaviour {

	float time = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		time += 1 * Time.deltaTime;
		if (time > 1) {
			Destroy (this.gameObject);
			time = 0;
		}
	
	}

	//得点効果音
	public void SoundOn()
	{
		// Needs an AudioSource on the same object.
		AudioSource AS = this.gameObject.GetComponent<AudioSource> ();
		AS.Play ();
	}
}
