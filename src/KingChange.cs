using UnityEngine;

public class KingChange : MonoBehaviour {
    public GameObject Smoke;
    GameObject King;

    // Use this for initialization
    void Start () {
        King = GameObject.Find("Player");
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    public void Change()
    {
        // Uses the player's x and y with a fixed z of -1.5, not the player's z.
        Instantiate(Smoke, new Vector3(King.transform.position.x, King.transform.position.y,-1.5f), Quaternion.identity);
    }

}
