/*
 * Tracks three colour scores between 0 and 1 and a star count per colour, and shows the scores as
 * Image fill amounts. While the Main scene is active, it picks one of seven character objects from
 * how close the scores are, activating it and calling kingchange.Change when the choice changes.
 * The chosen object is mapped to a rank method name in FinalRank, which the result screen later
 * invokes by name. The object persists across scene loads so that screen can read it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*
 * 1.各色のスコアを取得
 * 2.クラス分け条件かの確認
 * 3.Resultへシーン移動
*/
public class ScoreManager : MonoBehaviour {

	//スコア取得

	[SerializeField]
	public Image R_OBJ;
	[SerializeField]
	public Image G_OBJ;
	[SerializeField]
	public Image Y_OBJ;

	public GameObject CharaIMG;
	
	public float RedScore;
	public float GreenScore;
	public float YellowScore;
	
	//変数を取得したスコアに変更している
	
	[SerializeField]
	GameObject _R, _G, _Y, _RG, _RY, _GY, _RGY;
	[SerializeField]
	GameObject NowCharaIMG;
	
	[SerializeField]
	KingChange kingchange;



    [SerializeField]
    public int R_COUNT = 0;
    [SerializeField]
    public int G_COUNT = 0;
    [SerializeField]
    public int Y_COUNT = 0;


    float[] list = new float[3];
    public float difference = 0.2f;


    public string FinalRank = "RankD7";


    //リザルトシーンで廃棄

	//初期化
	void Start () {
        // Not kept when created in Result, the scene where ResultUI reads and then destroys the
        // persisted object.
        if (SceneManager.GetActiveScene().name != "Result")
        {
            DontDestroyOnLoad(this.gameObject);
        }
	}
	
	//更新
	void Update () {
        if (SceneManager.GetActiveScene().name == "Main")
        {
            SpriteChange();
            // NowCharaIMG must be assigned in the inspector, since ChangeChara deactivates it
            // before switching.
            if (NowCharaIMG != CharaIMG)
            {
                ChangeChara();
                kingchange.Change();
            }
            ScoreToRank();
        }
	}
	
    void ScoreToRank()
    {
        // Compares object references; if NowCharaIMG matches none of the seven, FinalRank keeps
        // its last value.
        if (NowCharaIMG == _R) FinalRank = "RankD7";
        if (NowCharaIMG == _G) FinalRank = "RankC6";
        if (NowCharaIMG == _Y) FinalRank = "RankB5";
        if (NowCharaIMG == _RG) FinalRank = "RankB4";
        if (NowCharaIMG == _RY) FinalRank = "RankA3";
        if (NowCharaIMG == _GY) FinalRank = "RankA2";
        if (NowCharaIMG == _RGY) FinalRank = "RankS1";
	
    }

    //スコアに合わせたタイプに変更
	void ChangeChara()
	{
		NowCharaIMG.SetActive (false);
		NowCharaIMG = CharaIMG;
		NowCharaIMG.SetActive (true);	
	}
	
	//スコア増加
	void SpriteChange()
	{
		//スコアをUIで表示
		R_OBJ.fillAmount = RedScore;
		G_OBJ.fillAmount = GreenScore;
		Y_OBJ.fillAmount = YellowScore;
		
		//三つの優劣を配列で判定
		list[0] = RedScore;
		list[1] = GreenScore;
		list[2] = YellowScore;
		// Sorts a copy ascending, so list[2] is the highest score and list[0] the lowest. The
		// checks below compare the exact copied floats, and on a tie the first matching branch in
		// Red, Green, Yellow order wins.
		System.Array.Sort(list);

        if (list[2] == RedScore)
        {
            // A gap under difference means two colours count as close. With difference 0.2, Red
            // 0.9, Green 0.8 and Yellow 0.3 sort to 0.3, 0.8, 0.9. The gap 0.9-0.8 is under 0.2
            // and list[1] is Green, but 0.9-0.3 is not under 0.2, so the result is _RG.
            if (list[2] - list[1] < difference)
            {
                if (list[1] == GreenScore)
                {
                    // With all three scores at 0, as at start, every gap is 0 and the result is
                    // _RGY.
                    if (list[2] - list[0] < difference)
                    {
                        CharaIMG = _RGY;
                    }
                    else
                    {
                        CharaIMG = _RG;
                    }
                }
                else if (list[1] == YellowScore)
                {
                    if (list[2] - list[0] < difference)
                    {
                        CharaIMG = _RGY;
                    }
                    else
                    {
                        CharaIMG = _RY;
                    }
                }
            }
            else
            {
                CharaIMG = _R;
            }
        }
        else if (list[2] == GreenScore)
        {
            if (list[2] - list[1] < difference)
            {
                if (list[1] == RedScore)
                {
                    if (list[2] - list[0] < difference)
                    {
                        CharaIMG = _RGY;
                    }
                    else
                    {
                        CharaIMG = _RG;
                    }
                }
                else if (list[1] == YellowScore)
                {
                    if (list[2] - list[0] < difference)
                    {
                        CharaIMG = _RGY;
                    }
                    else
                    {
                        CharaIMG = _GY;
						}
                }
            }
            else
            {
                CharaIMG = _G;
            }
        }
        else if (list[2] == YellowScore)
        {
            if (list[2] - list[1] < difference)
            {
                if (list[1] == RedScore)
                {
                    if (list[2] - list[0] < difference)
                    {
                        CharaIMG = _RGY;
                    }
                    else
                    {
                        CharaIMG = _RY;
                    }
                }
                else if (list[1] == GreenScore)
                {
                    if (list[2] - list[0] < difference)
                    {
                        CharaIMG = _RGY;
                    }
                    else
                    {
                        CharaIMG = _GY;
                    }
                }
			}
            else
            {
                CharaIMG = _Y;
            }
        }
	}

   
   //スコア加算
	public void PointPlus(float red, float green , float yellow)
	{
		RedScore+= red;
		GreenScore+= green;
		YellowScore+= yellow;
		
		// Keeps each score in 0 to 1, the range fillAmount uses, so a negative argument can lower
		// a score but never below 0.
		RedScore = Mathf.Clamp(RedScore,0f,1f);
		GreenScore = Mathf.Clamp(GreenScore,0f,1f);
		YellowScore = Mathf.Clamp(YellowScore,0f,1f);
		
	}


    //個数カウント加算
    public void CountStar(int number)
    {
        // Any number other than 1, 2 or 3 changes no count.
        if (number == 1)//赤なら
        {
            R_COUNT++;
        }

        if (number == 2)//緑
        {
            G_COUNT++;
        }

        if (number == 3)//黄
        {
            Y_COUNT++;
        }
    }
}
