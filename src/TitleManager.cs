/*
 * Waits on the Black object's Fadeinout: Space counts only while Fade.In is set, and it starts the
 * fade out. The fade is advanced each frame until its alpha A reaches 1, and then the Tutorial
 * scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour {


    Fadeinout Fade;
   

    public TitleManager() {

    }

	// Use this for initialization
	void Start () {
       Fade= GameObject.Find("Black").GetComponent<Fadeinout>();
	}
	
	// Update is called once per frame
	void Update () {

        if (Fade.In)
        {
                 if (Input.GetKeyDown(KeyCode.Space))
            {
                Fade.Out = true;

            }
        }
        if (Fade.Out)
        {
            Fade.FadeOut();

            if (Fade.A >= 1.0f)
            {
                Load();
            }   
        }
    }

    void Load()
    {
        Debug.Log("Go");
        SceneManager.LoadScene("Tutorial");
       
    }
}
