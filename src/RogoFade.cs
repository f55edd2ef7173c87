/*
 * Plays a logo sequence on an Image named Black. It fades in from black, holds for two seconds,
 * fades back to black, then loads the Title scene a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RogoFade : MonoBehaviour {
    Image Black;
    public float A;

    Color BC;

    int Phase = 0;
    public float timer = 0;
    // Use this for initialization
    void Start () {
        Black = GameObject.Find("Black").GetComponent<Image>();

        A = 1;

        BC = new Color(0f, 0f, 0f, A);
    }
	
	// Update is called once per frame
	void Update () {
        // Alpha is applied before the phase logic changes A, so the screen shows each new value
        // one frame later.
        Black.color = new Color(0f, 0f, 0f, A);

        switch(Phase)
        {
            case 0://フェードイン
                // At 0.01 per frame the fade takes about 100 frames, so its length depends on
                // frame rate.
                A -= 0.01f;
                if (A <= 0) { Phase++; }
                break;

            case 1://待つ
                timer += Time.deltaTime;

                if (timer > 2)
                {
                    timer = 0;
                    Phase++;
                }
                break;

            case 2://フェードアウト
                A += 0.01f;
                if (A >= 1) { Phase++; }
                break;

            case 3://シーン移動
                timer += Time.deltaTime;
                if (timer > 1)
                {
                    SceneManager.LoadScene("Title");
                }
                break;
        }
	}
}
