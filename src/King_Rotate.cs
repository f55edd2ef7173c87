/*
 * Turns the king around its z axis from the horizontal input and points the head in the direction
 * of travel. Each frame Update stores the axis value times Sensitivity in _Input, and AxisTurn
 * rotates this object by that many degrees. AxisTurn also tweens the head and switches the
 * animator between moving and idle. The waist and head objects are found by name in Start, so they
 * must exist in the scene before it runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class King_Rotate : MonoBehaviour {

	//回転する親,胴体,かしら
	private GameObject KingAxis;
	private GameObject KingWaist;
	private GameObject KingHead;

    [SerializeField]
    private GameObject ChildJellies;

    [SerializeField]
    private ChildJellyMove childJellyMove;

    [SerializeField]
    private Animator anim;

    //胴体回転速度
    public float _Input = 0;
    [SerializeField]
    //入力値に対する回転度倍率
    private float Sensitivity = 1;
    [SerializeField]
    //胴体回転時間差
    private float ChildDelay = 0.8f;

	private SpriteRenderer HeadSprite;

	private ScoreManager ScoreMng;

    [SerializeField]
    private float AnimSpan = 2;
    [SerializeField]
    private float time = 0;
    public bool isAnim = false;

	// Use this for initialization
	void Start () {
		//それぞれ取得
		KingAxis = this.gameObject;
		KingWaist = GameObject.Find ("King_Waist");
		KingHead = GameObject.Find("King_Head");

		// Throws if King_Head was not found, since Find returns null.
		HeadSprite = KingHead.GetComponent<SpriteRenderer>();

		ScoreMng=GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
	}
	
	// Update is called once per frame
	void Update () {

		// For example, an axis value of 0.5 with Sensitivity 2 gives 1, so the king turns 1 degree
		// that frame.
		_Input = Input.GetAxis ("Horizontal")*Sensitivity;



		AxisTurn ();


	}

	//胴体（親）回転
	void AxisTurn(){
        //設定した速度で、親を回転する
        KingAxis.transform.Rotate(0, 0, _Input);

        // A positive input turns the head to local z -90 and a negative one to 90. Zero returns it
        // to 0 and sets the idle state. isMove and isIdle are always set as an opposite pair.
        if (_Input > 0)
        {
            iTween.RotateTo(KingHead, iTween.Hash("z", -90, "islocal", true));
            anim.SetBool("isMove", true);
            anim.SetBool("isIdle", false);
        }

        else if (_Input < 0)
        {
            iTween.RotateTo(KingHead, iTween.Hash("z", 90, "islocal", true));
            anim.SetBool("isMove", true);
            anim.SetBool("isIdle", false);
        }


        else {
            iTween.RotateTo(KingHead, iTween.Hash("z", 0, "islocal", true));
            anim.SetBool("isMove", false);
            anim.SetBool("isIdle", true);
        }

    }

    //Childへの入力値
    void WaistTurn(){



		// Same sign test as AxisTurn, but it tweens the waist only ±30 degrees.
		if (_Input > 0) {
			iTween.RotateTo (KingWaist, iTween.Hash ("z", -30, "islocal", true));
		} else if (_Input < 0) {
			iTween.RotateTo (KingWaist, iTween.Hash ("z", 30, "islocal", true));
		} else {
			iTween.RotateTo (KingWaist, iTween.Hash ("z", 0, "islocal", true));
		}




	}

	public float GetInput(float input)
	{
		// The argument is overwritten, so the return value is always the current _Input.
		input = _Input;

		return input;
	}


}
