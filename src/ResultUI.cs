/*
 * Drives the result screen from the ScoreManager object that survived from Main. Start invokes the
 * method named by its FinalRank, which fills the sprite, rank clip, flavor lines and rank label
 * and records the matching collection slot. The WriteUI coroutine then reveals the score, flavor
 * lines, rank and music in timed steps. When WriteUI ends it sets isFinish; Space then plays a
 * sound, destroys the ScoreManager object and after two seconds fades to Main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;





public class ResultUI : MonoBehaviour {

    private ScoreManager scoreMng;
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text rankText;
    [SerializeField]
    private Text flavorText;
    [SerializeField]
    private Image resultImage;
    [SerializeField]
    public GameObject maskImage;
    [SerializeField]
    public GameObject finishImage;
    [SerializeField]
    public GameObject resultBack;
    [SerializeField]
    private AudioClip Dram;
    [SerializeField]
    private AudioClip BGM;
    [SerializeField]
    private AudioClip[] SE;
    private AudioClip rankClip;

    

    [SerializeField]
    private Sprite[] kingSprite = new Sprite[7];
    [SerializeField]
    private AudioClip[] rankSE = new AudioClip[5];


    private string first;
    private string second;
    private string third;
    private string rank;


    //リザルトの流れ
    bool isFinish = false;
    /// <summary>
    /// Overwritten in Start by every AudioSource on this object. The code indexes 0 and 1, so at
    /// least two are needed: AUD[0] plays the effects, and AUD[1] plays the drum, rank clip and
    /// looping BGM.
    /// </summary>
    AudioSource[] AUD = new AudioSource [2];

    [SerializeField]
    private SaveManager savemanager;

    public GameObject PlsButon;

	// Use this for initialization
	void Start () {
        AUD = GetComponents<AudioSource>();
        
        scoreMng = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        // String-based Invoke calls the method of that name on this component, such as "RankD7" by
        // default. With zero delay it runs long before WriteUI first reads first, second, third or
        // rank, three seconds in.
        Invoke(scoreMng.FinalRank,0.0f);
        StartCoroutine("WriteUI");
	}
	
	// Update is called once per frame
	void Update () {
        //スペースをタップしたらタイトルへ
        if (isFinish && Input.GetKeyDown(KeyCode.Space))
        {
            // Cleared first so further Space presses do nothing while the two-second delay runs.
            isFinish = false;
            finishImage.SetActive(true);
            AUD[0].clip = SE[3];
            AUD[0].Play();
            Destroy(GameObject.Find("ScoreManager"));
            Invoke("ToScene", 2.0f);
        }
	}
    void ToScene(){
        FadeManager.Instance.LoadScene("Main", 1.0f);
    }

    /// <summary>
    /// Every rank method follows one pattern: RankXn saves collection slot 7 minus n and shows
    /// kingSprite[n-1], so S1 saves slot 6 and D7 saves slot 0. second and third begin with a
    /// newline, so appending them builds three lines.
    /// </summary>
    void RankS1()
    {
        savemanager.SaveCollection(6);
        resultImage.sprite = kingSprite[0];
        rankClip = rankSE[0];
        first = "スペシャルなクラゲ";
        second = "\nバランスの良い食は";
        third = "\n美の基本";
        rank = "S級";
    }

    void RankA2()
    {
        savemanager.SaveCollection(5);
        resultImage.sprite = kingSprite[1];
        rankClip = rankSE[1];
        first = "オシャレでインテリなクラゲ";
        second = "\nノーベル賞も";
        third = "\n目の前だ";
        rank = "A級";
    }
    void RankA3()
    {
        savemanager.SaveCollection(4);
        resultImage.sprite = kingSprite[2];
        rankClip = rankSE[1];
        first = "オシャレ暴力クラゲ";
        second = "\n都会を好み";
        third = "\nグルメをむさぼる";
        rank = "A級";
    }
    void RankB4()
    {
        savemanager.SaveCollection(3);
        resultImage.sprite = kingSprite[3];
        rankClip = rankSE[2];
        first = "普通のクラゲ";
        second = "\n特徴がないことを";
        third = "\n気にしている";
        rank = "B級";
    }
    void RankB5()
    {
        savemanager.SaveCollection(2);
        resultImage.sprite = kingSprite[4];
        rankClip = rankSE[2];
        first = "おしゃれになったクラゲ";
        second = "\nでもおしゃれの味は";
        third = "\nワカラナイ";
        rank = "B級";
    }
    void RankC6()
    {
        savemanager.SaveCollection(1);
        resultImage.sprite = kingSprite[5];
        rankClip = rankSE[3];
        first = "地味ギーククラゲ";
        second = "\n栄養ばかり優先して";
        third = "\n頭カッチカッチ";
        rank = "C級";
    }
    void RankD7()
    {
        savemanager.SaveCollection(0);
        resultImage.sprite = kingSprite[6];
        rankClip = rankSE[4];
        first = "暴食を繰り返したクラゲ";
        second = "\n今にも爆発しそう";
        third = "\n扱い注意";
        rank = "D級";
    }


    //リザルトの表示
    IEnumerator WriteUI()
    {
        // Counts only, so 3 red, 2 green and 5 yellow stars show a total of 10.
        int allPoint = scoreMng.R_COUNT + scoreMng.G_COUNT + scoreMng.Y_COUNT;
        scoreText.text = "スコア:赤い星" +
                         scoreMng.R_COUNT +
                         "個＋緑の星" +
                         scoreMng.G_COUNT +
                         "個+黄の星" +
                         scoreMng.Y_COUNT +
                         "個\n                                                                    = " +
                         allPoint + "個";
        // From Start the steps land at about 2 s (backdrop), 3 s (first line), 4 s, 5 s, 6.5 s
        // (rank text), 7.5 s (rank clip), 9.5 s (mask slide), 10.5 s (BGM) and 11.5 s (finish).
        yield return new WaitForSeconds(2.0f);

        resultBack.SetActive(true);
        AUD[0].clip = SE[0];
        AUD[0].Play();
        yield return new WaitForSeconds(1.0f);


        //クラゲのタイプの良さとか
        flavorText.text += first;
        AUD[0].clip = SE[1];
        AUD[0].Play();

        AUD[1].clip = Dram;
        AUD[1].Play();
        yield return new WaitForSeconds(1.0f);

        flavorText.text += second;
        AUD[0].Play();
        yield return new WaitForSeconds(1.0f);


        flavorText.text += third;
        AUD[0].Play();
        yield return new WaitForSeconds(1.5f);




        //ランクの変化二つ目

      
        rankText.text = rank;
        AUD[0].clip = SE[2];
        AUD[0].Play();
        yield return new WaitForSeconds(1.0f);


        AUD[1].clip = rankClip;
        AUD[1].Play();
        yield return new WaitForSeconds(2.0f);


        iTween.MoveBy(maskImage, iTween.Hash("y", -200, "easeType", "easeInOutExpo"));
        AUD[0].clip = SE[1];
        AUD[0].Play();
        yield return new WaitForSeconds(1.0f);


        AUD[1].clip = BGM;
        AUD[1].loop = true;
        AUD[1].Play();
        yield return new WaitForSeconds(1.0f);

        isFinish = true;
        PlsButon.SetActive(true);

        }
        
       
}
