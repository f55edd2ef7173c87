/*
 * Pages the Images object through the positions in vec with the arrow keys, playing a sound on
 * each move; flag is the current index, kept within the array bounds.
 */
using UnityEngine;

public class MoveDiscript : MonoBehaviour {

	[SerializeField] GameObject Images;
	public Vector3[] vec=new Vector3[4];
	AudioSource aud;
	int flag=0;
	// Use this for initialization
	void Start () {
		aud=GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			if(flag<vec.Length-1){
				flag++;
				Images.transform.position=vec[flag];
				aud.Play();
			}
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			if(flag>0){
				flag--;
				Images.transform.position=vec[flag];
				aud.Play();
			}
		}
		// Space starts Main only from the last page.
		if(Input.GetKeyDown(KeyCode.Space) && flag==vec.Length-1){
			FadeManager.Instance.LoadScene("Main",0.5f);
		}
	
	}
}
