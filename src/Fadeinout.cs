/*
 * Fades a black Image from opaque to clear on start. FadeOut darkens it again by one small step
 * per call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fadeinout : MonoBehaviour {
    Image Black;
    [HideInInspector]
    public float A;

    Color BC;

    [HideInInspector]
    public bool In = false;

    [HideInInspector]
    public bool Out = false;
    // Use this for initialization
    void Start () {
        Black = GetComponent<Image>();

        A = 1;

        BC = new Color(0f, 0f, 0f, A);
	}
	
	// Update is called once per frame
	void Update () {
        if (!In) { FadeIn(); }
	}
    void FadeIn()
    {
        Black.color = new Color(0f, 0f, 0f, A);
        // At 0.1 per frame the screen clears in about ten frames, whatever the frame rate.
        if (A >= 0) { A -= 0.1f; }
        else In = true;
    }
    public void FadeOut()
    {
        Black.color = new Color(0f, 0f, 0f, A);
        if (A <= 1)
        {
            A += 0.01f;
        }
    }

}
