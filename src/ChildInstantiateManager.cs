/*
 * Spawns a copy of the childjellies prefab every span seconds at this object's position, with
 * child's rotation and parented under child. Each spawn also plays this object's AudioSource clip
 * and fires the EmitParticle emitter.
 */
using UnityEngine;

public class ChildInstantiateManager : MonoBehaviour {

	[SerializeField]
	private GameObject childjellies;//instance

	[SerializeField]
	private GameObject child;//母体

	[SerializeField]
	private EmittionS Emiter;

	[SerializeField]
	private AudioSource AS;

	private GameObject clone;//クローン
	[SerializeField]
	private float time = 0;//時間
	[SerializeField]
	private float span = 4;//生産。

	// Use this for initialization
	void Start () {
		Emiter = GameObject.Find("EmitParticle").GetComponent<EmittionS>();
		AS = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {
	
		time += Time.deltaTime;

		if(time >= span)
		{
			// Resetting to zero rather than subtracting span drops any overshoot past span.
			time = 0;
			clone = Instantiate(childjellies,transform.position,child.transform.rotation);
			clone.transform.parent = child.transform;

			AS.PlayOneShot(AS.clip);
			Emiter.Emitter();
		}
	}
}
