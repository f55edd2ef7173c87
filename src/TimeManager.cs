/*
 * Runs a three-second start countdown, then a minutes-and-seconds game timer drawn with digit
 * sprites, and stops gameplay objects when time runs out. Update first checks whether the
 * countdown has ended, then either ticks the countdown or the game clock, and finally runs the
 * finish step once the clock reaches 0:00. isCountDown is read by StarManager to hold off spawning
 * until one second after the countdown reaches zero. Time is shown by indexing Sprites with each
 * digit.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {

	//10秒の桁を入れる変数
	private GameObject numberTen;

	//1秒の桁を入れる変数
	private GameObject numberOne;

	//分を入れる変数
	private GameObject numberMinute;

	/// <summary>
	/// One accumulator shared by the countdown and the game clock; TimeCountDown leaves it at 0
	/// when it hands over.
	/// </summary>
	private float   time;

	public int  GameTimeMinute;

	public int  GameTimeSecond;

	private Image   spTenImage;

	private Image   spOneImage;

	private Image spMinuteImage;

	private int    GameTime_Ten;

	private int    GameTime_One;

	private Sprite[] Sprites;

	/// <summary>
	/// Set at 0:00; ProcessFinish then runs every frame but acts only once because of process.
	/// </summary>
	private bool isFinish;

	private bool   process;

	//ゴング音
	private AudioSource audioSource;

    //カウントダウンの数
    private GameObject CountDown;
    private Image spCountDown;
    private int downCount;

    public bool isCountDown;
    // Use this for initialization
    private float startCount;
	/// <summary>
	/// Negative seconds become 59 and non-positive minutes become 0, so the display indices are not
	/// negative at start.
	/// </summary>
	void Start () {

        //秒数が0以下になったら
        if (GameTimeSecond < 0)
            GameTimeSecond = 59;

        //分数が0以下になったら
        if (GameTimeMinute <= 0)
            GameTimeMinute = 0;

        //GameObjectを取得
        numberTen    = GameObject.Find("NumberTen");
        numberOne    = GameObject.Find("NumberOne");
        numberMinute = GameObject.Find("NumberMinute");


        //GameObjectのImage情報を取得する
        spTenImage    = numberTen.GetComponent<Image>();
        spOneImage    = numberOne.GetComponent<Image>();
        spMinuteImage = numberMinute.GetComponent<Image>();

        //テクスチャを読み込む
        Sprites = Resources.LoadAll<Sprite>("Textures/Number");

		isFinish = false;
		process = false;

        CountDown = GameObject.Find("CountDown");
        spCountDown = CountDown.GetComponent<Image>();
        // The countdown starts at 3 and isCountDown stays true until EndCountDown clears it.
        downCount = 3;
        isCountDown = true;


        //テクスチャを読み込む
        GameTime_Ten = GameTimeSecond / 10;        //Gametime 13  13/10=1
        // Splits seconds into digits, for example 47 gives a tens digit of 4 and a ones digit of
        // 7.
        GameTime_One = GameTimeSecond - GameTime_Ten * 10;//GameTimeten 10 3-10*1
        spTenImage.sprite = Sprites[GameTime_Ten];
        spOneImage.sprite = Sprites[GameTime_One];
        spMinuteImage.sprite = Sprites[GameTimeMinute];

        startCount = 1;
    }
	
	// Update is called once per frame
	void Update () {

        // Called before the branch so the one-second hold after the countdown runs while the game
        // clock is already ticking.
        EndCountDown();

        if(downCount > 0)
            TimeCountDown();
        else if (downCount <= 0)
            ManageTime();

		if(isFinish == true)
		    ProcessFinish ();
    }

    //カウントダウン処理
    void TimeCountDown()
    {
        time += Time.deltaTime;
        if (time >= 1)//1秒経過したら、現在時間を1秒減算する
        {            
                // Each full second lowers the count and shows its digit, going 2, 1, 0.
                downCount--;
                spCountDown.sprite = Sprites[downCount];
                time = 0;
            
        }
    }

    void EndCountDown()
    {
        // After the count reaches 0, startCount holds the last image for one more second. The
        // image is then hidden by scaling it to zero, and play is released.
        if (downCount == 0)
        {
            startCount -= Time.deltaTime;
            if (startCount < 0)
            {

                spCountDown.rectTransform.localScale = new Vector3(0, 0, 1);
                isCountDown = false;
            }
        }
    }

	void ManageTime(){
		// Time accumulates only while time remains, so the clock stays at 0:00 once it gets there.
		if (GameTimeSecond != 0 || GameTimeMinute != 0) {
			time+=Time.deltaTime;
		}

		//1 秒毎に操作
		if (time >= 1){

			// Borrows a minute when the seconds are at zero, for example 1:00 becomes 0:59.
			if (GameTimeSecond     == 0 && GameTimeMinute > 0) {
				GameTimeMinute  -= 1;
				GameTimeSecond   = 59;
			}
			else{
				GameTimeSecond -= 1;
			}
			time = 0;
		}

		GameTime_Ten = GameTimeSecond / 10;        //Gametime 13  13/10=1
		GameTime_One = GameTimeSecond - GameTime_Ten*10;//GameTimeten 10 3-10*1

		// The sprites are refreshed every frame, even in frames where the clock did not change.
		spTenImage.sprite    = Sprites[GameTime_Ten];
		spOneImage.sprite    = Sprites[GameTime_One];
		spMinuteImage.sprite = Sprites[GameTimeMinute];

        if (GameTimeSecond == 0&&GameTimeMinute==0)
        {
			isFinish = true;
		}
	}

	void ProcessFinish(){
		// Runs the shutdown once. StarGet is disabled on each child1 to child4 object that exists,
		// and the spawners on Manager and InstantiateManager are disabled. Finally the
		// ProcessCollider under TimeUpRogo is activated.
		if (process == false) {

			if(GameObject.FindGameObjectWithTag("child1")!=null)
				GameObject.FindGameObjectWithTag("child1").GetComponent<StarGet>().enabled=false;
			if(GameObject.FindGameObjectWithTag("child2")!=null)
				GameObject.FindGameObjectWithTag("child2").GetComponent<StarGet>().enabled=false;
			if(GameObject.FindGameObjectWithTag("child3")!=null)
				GameObject.FindGameObjectWithTag("child3").GetComponent<StarGet>().enabled=false; 
			if(GameObject.FindGameObjectWithTag("child4")!=null)
				GameObject.FindGameObjectWithTag("child4").GetComponent<StarGet>().enabled=false;
			// Unlike the child lookups, these objects are not null-checked, so Manager,
			// InstantiateManager and TimeUpRogo must be in the scene.
			GameObject.Find("Manager").GetComponent<StarManager>().enabled=false;
			
			GameObject.Find("InstantiateManager").GetComponent<ChildInstantiateManager>().enabled=false;
			GameObject.Find("TimeUpRogo").transform.Find("ProcessCollider").gameObject.SetActive(true);
			process = true;
		}
	}


}
