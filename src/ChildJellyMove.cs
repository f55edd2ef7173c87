/*
 * Drives a group of four child objects named Child1 to Child4. A fixed-interval timer alternates
 * two phases: a slow phase, in which an iTween burst pushes each child outward and the children
 * turn with the Player's King_Rotate input, and a normal phase. The timer destroys the whole group
 * after deathCount ticks. Each frame, a child whose StarGet reports Get is handed to Die, which
 * removes it only once it is within one unit of the world origin. Destroyed children read as null
 * afterwards, so the per-child steps skip them.
 */
using UnityEngine;

public class ChildJellyMove : MonoBehaviour {

	//移動速度
	public float moveSpeed = 0.005f;
	public float moveTime = 1;
	public float count = 0;
	public float deathCount = 16;


	//トラック用
	GameObject child1;
	GameObject child2;
	GameObject child3;
	GameObject child4;

	//取得
	StarGet SG;
	StarGet SG1;
	StarGet SG2;
	StarGet SG3;
	StarGet SG4;

	[SerializeField]
	King_Rotate king_rotate;
	
	//kirameki
	public GameObject Kirameki;


	//タイマー
	public float time = 0;
	public float span = 0.3f;



	//移動向き
	public float moveRotate = 0;


	//スローする。
	public bool slow  = false;

	//倍速	
	float DefSpeed = 0;
	float DashSpeed = 0;

	// Use this for initialization
	void Start () {

		//ダッシュ
		DefSpeed = moveSpeed;
		// Both speeds come from the inspector value of moveSpeed at Start. Holding Space swaps
		// moveSpeed to the doubled value each frame, which also scales MoveAnimation and
		// MoveChild.
		DashSpeed = moveSpeed*2;

		king_rotate = GameObject.FindGameObjectWithTag ("Player").GetComponent<King_Rotate> ();
		slow = false;

		//各個体を入れる。
		child1 = transform.FindChild ("Child1").gameObject;
		SG1 = child1.GetComponent<StarGet>();

		child2 = transform.FindChild ("Child2").gameObject;
		SG2 = child2.GetComponent<StarGet>();

		child3 = transform.FindChild ("Child3").gameObject;
		SG3 = child3.GetComponent<StarGet>();

		child4 = transform.FindChild ("Child4").gameObject;
		SG4 = child4.GetComponent<StarGet>();

		}
	
	// Update is called once per frame
	void Update () {



		if (Input.GetKey (KeyCode.Space)) {
			moveSpeed = DashSpeed;

		}
		else 
		{
			moveSpeed = DefSpeed;
		}




		//スローモーション
		if(slow) {
			// Only written while slow. When slow is false, the children keep rotating by the last
			// value written here.
			moveRotate = -king_rotate._Input * 0.3f;
		}


		/*
		 * Timer
		 */
		time += Time.deltaTime;
		
		// With the defaults span 0.3 and deathCount 16, the group is destroyed on the sixteenth
		// tick, about 4.8 seconds after it appears.
		if(time >= span) {
			time = 0;

			count++;


			//一定時間たったら消える
			if(count >= deathCount){
				//Destroy
				Destroy(this.gameObject);
				
			}

			// Toggles slow on each tick, so the burst animation fires on the first, third, fifth
			// tick and so on.
			ChangeType();
		}

		/*
		 * 各代の回転処理
		 */
		if (child1 != null) {
			if (SG1.Get == false) {
				child1.transform.Rotate (0, 0, moveRotate);
			} else if (SG1.Get == true) {
				Die(child1);


			}
		}

		if (child2 != null) {
			if (SG2.Get == false) {
				child2.transform.Rotate (0, 0, moveRotate);

			} else if (SG2.Get== true) {

			    Die (child2);
			}

		}

		if (child3 != null) {
			if (SG3.Get == false) {
				child3.transform.Rotate (0, 0, moveRotate);

			} else if (SG3.Get ==true) {
				Die (child3);
			}
		}

		if (child4 != null) {
			if (SG4.Get == false) {
				child4.transform.Rotate (0, 0, moveRotate);

			} else if (SG4.Get == true) {
				Die (child4);
			}	


		}

	}


	/// <summary>
	/// Calls Dead on whichever star clones are found under C and destroys C. It spawns Kirameki at
	/// the last star found, or at the origin if none is found.
	/// </summary>
	void Die(GameObject C)
	{
		float de;


		//倍速の影響を受けない。
		de = Vector3.Distance (C.transform.position, Vector3.zero);
		if (de < 1) {
			Vector3 sta = new Vector3 (0, 0, 0);
			if (C.transform.FindChild ("Star(Clone)") != null) {
				sta = C.transform.FindChild ("Star(Clone)").position;
				C.transform.FindChild ("Star(Clone)").GetComponent<StartBase> ().Dead ();
			}

			if (C.transform.FindChild ("GreenStar(Clone)") != null) {
				sta = C.transform.FindChild ("GreenStar(Clone)").position;
				C.transform.FindChild ("GreenStar(Clone)").GetComponent<StartBase> ().Dead ();
			}

			if (C.transform.FindChild ("YellowStar(Clone)") != null) {
				sta = C.transform.FindChild ("YellowStar(Clone)").position;
				C.transform.FindChild ("YellowStar(Clone)").GetComponent<StartBase> ().Dead ();
			}

			Instantiate (Kirameki,sta,Quaternion.identity);
			Destroy (C);

		}
	}

	public void MoveAnimation()
	{
		if (child1 != null) {

		// Each burst moves a child by moveSpeed*count/2 on both axes. At count 3 with moveSpeed
		// 0.005 that is 0.0075 over moveTime seconds, and later bursts travel farther.
		iTween.MoveBy(child1,iTween.Hash("x",-moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		iTween.MoveBy(child1,iTween.Hash("y",moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		}

		if (child2 != null) {
		iTween.MoveBy(child2,iTween.Hash("x",moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		iTween.MoveBy(child2,iTween.Hash("y",moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		}

		if (child3 != null) {
		iTween.MoveBy(child3,iTween.Hash("x",-moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		iTween.MoveBy(child3,iTween.Hash("y",moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		}

		if (child4 != null) {
		iTween.MoveBy(child4,iTween.Hash("x",moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		iTween.MoveBy(child4,iTween.Hash("y",moveSpeed * (count/2),"time",moveTime,"easeType","easeOutQuad"));
		}



	}



	public void ChangeType()
	{
		if (!slow) {
			slow = true;
			MoveAnimation ();

		}
		else {

		
			slow = false;
		}
	}


	// 移動処理
	public void MoveChild()
	{

		//スローじゃない時移動。
		if (!slow) {
			if(child1!= null)
				child1.transform.position += new Vector3(-moveSpeed,moveSpeed,0);
			
			if(child2!= null)
				child2.transform.position += new Vector3(moveSpeed,moveSpeed,0);
			
			if(child3!= null)
				child3.transform.position += new Vector3(moveSpeed,-moveSpeed,0);
			
			if(child4!= null)
				child4.transform.position += new Vector3(-moveSpeed,-moveSpeed,0);
		
		}
	}
}
