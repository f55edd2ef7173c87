using UnityEngine;

public class ResultManager : MonoBehaviour {
    public ResultManager()
    {

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
