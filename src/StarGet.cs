/*
 * Grabs a star on contact. A Star-tagged collider not yet marked Snach gets marked and parented
 * under this transform, and Get is set. While Get is true, Update turns this object toward the
 * origin and then rotates it 90 degrees about y and z.
 */
using UnityEngine;

public class StarGet : MonoBehaviour {
    Vector3 Target;
    Transform TF;
    ParticleSystem Creation;

    int category;

    public bool Get = false;

    bool First = false;
    // Use this for initialization
    void Start () {
        Creation = GetComponent<ParticleSystem>();
        TF = GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update () {
		if(Get && !First)
        {
            TF.LookAt(new Vector3(0, 0, 0));
            First = false;
            TF.Rotate(new Vector3(0,90,90), Space.Self);
        }
	}

    void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Star")
        {
            Star a = C.GetComponent<Star>();
            if (a.Snach == false)
            {
                a.Snach = true;

                // Reparenting makes the claimed star move along with this object.
                C.gameObject.transform.parent = this.gameObject.transform;

                Get = true;
            }
        }
    }
}
