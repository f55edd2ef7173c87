using UnityEngine;

public class ParticleDeath : MonoBehaviour {
    ParticleSystem PSystem;

    float Timer;
    // Use this for initialization
    void Start () {
        PSystem = GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Lives three times the system's duration, so 2 seconds gives removal after about 6
		// seconds.
		if(Timer < 3 * PSystem.duration)
        {
            Timer += Time.deltaTime;
        }
        else Destroy(this.gameObject);
	}
}
