/*
 * Shows a four-page horizontal slide strip. frag holds the current page from 0 to 3, and the arrow
 * keys change it only while Fade.In is set. Each frame, x steps 30 units toward that page's offset
 * before Image1 is placed there. Pressing Space on the last page starts the fade out, and Main
 * loads once the fade's alpha reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Description : MonoBehaviour {
    public RectTransform hoge;
    public float x = 0;
    public float frag = 0;
    private AudioSource AS;


    Fadeinout Fade;


    float XX  = 1861;
    float YY  = 137;


    // Use this for initialization
    void Start()
    {
        Fade = GameObject.Find("Black").GetComponent<Fadeinout>();
        hoge = GameObject.Find("Image1").GetComponent<RectTransform>();
        AS = GetComponent<AudioSource>();
    }

        // Update is called once per frame
        void Update () {
        //Fade outしてタイトル戻る
        if (frag == 3 && Input.GetKeyDown(KeyCode.Space))
        {
            
            Fade.Out = true;
       
        }

        if (Fade.Out)
        {
            Fade.FadeOut();

            if (Fade.A >= 1.0f)
            {
                SceneManager.LoadScene("Main");
            }
        }



        hoge.position = new Vector3(x, 0, 0);

        //右の奴に進む
        if (Input.GetKeyDown(KeyCode.RightArrow)&&Fade.In)
        {
            if (frag < 3)
            {
                AS.PlayOneShot(AS.clip);
                frag++;
            }
        }

        //逆の奴に進む
        if (Input.GetKeyDown(KeyCode.LeftArrow) && Fade.In)
        {
            if (frag > 0)
            {
                AS.PlayOneShot(AS.clip);
                frag--;
            }
        }

        
        //初期に戻す
        if (frag == 0 && x < 0)
        {
            x += 30;
        }

        //二コマ目
        if (frag == 1)
        {
            // -1210 is not a multiple of 30, so coming from 0 the two checks meet in one frame (to
            // -1230, then back to -1200), and x settles at -1200.
            if (x > -1210) x -= 30;

            if (x < -1210) x += 30;
        }

        //三コマ目
        if (frag == 2)
        {
            if (x > -2460) x -=30;

            if (x < -2460) x += 30;
        }

        //最後
        if (frag ==3 && x > -3660)
        {
                x -= 30;
        }
    }



   
}
