/*
 * Spins and plays three particle emitters found by name. Calling Emitter starts all three systems
 * and raises the flag, and Update then turns each emitter 15 degrees about its local z axis every
 * frame.
 */
using UnityEngine;

public class EmittionS : MonoBehaviour {
    GameObject[] Emit = new GameObject[3];
    ParticleSystem[] EmitP = new ParticleSystem[3];

    public bool Emiter = false;

    float Limit = 0;
    
	// Use this for initialization
	void Start () {
        Emit[0] = GameObject.Find("uzu_1");
        Emit[1] = GameObject.Find("uzu_2");
        Emit[2] = GameObject.Find("uzu_3");

        EmitP[0] = Emit[0].GetComponent<ParticleSystem>();
        EmitP[1] = Emit[1].GetComponent<ParticleSystem>();
        EmitP[2] = Emit[2].GetComponent<ParticleSystem>();
    }
	
	// Update is called once per frame
	void Update () {
        if (Emiter)
        {
            // Limit gathers frame time. Once it reaches 1.4 seconds the flag drops and Limit
            // resets to zero, so the next Emitter call gets a full spin again.
            if (Limit < 1.4f) Limit += Time.deltaTime;
            else { Emiter = false; Limit = 0; }

            for (int t = 0; t < 3; t++)
            {
                Emit[t].transform.Rotate(new Vector3(0, 0, 15), Space.Self);
            }
        }
        
	}

    public void Emitter()
    {
        Emiter = true;


        for (int t = 0; t < 3; t++)
        {
            EmitP[t].Play();
        }
    }
}
