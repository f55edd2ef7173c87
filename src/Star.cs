/*
 * A star that travels along the forward direction of its "Vector" child, with a movement pattern
 * chosen by number. It spins and rescales only its "Image" child. When two stars collide, each is
 * destroyed and leaves a Crash effect. The Break flag, set on both stars, makes only the first of
 * the pair play the crash sound. A star with Snach set stops moving and spinning and is not
 * destroyed by OutArea.
 */
using UnityEngine;

public class Star : StartBase{

	Quaternion vectorRotation;
	Transform vector;

	public GameObject Crash;
    [HideInInspector]
	public bool Snach =false;
	public bool Break = false;

	public Vector3 defaultScale = Vector3.zero;
	// Use this for initialization
	void Start () {
		//頂点情報取得
		vector = transform.FindChild("Vector").transform;
		//角度情報取得
		vectorRotation = transform.localRotation;


		defaultScale = transform.lossyScale;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keeps only the z rotation so the star stays flat in the 2D plane.
		transform.eulerAngles=new Vector3(0,0,transform.eulerAngles.z);
		Move ();
		ScaleStay ();

		if (Snach == false)
			transform.FindChild ("Image").transform.eulerAngles += new Vector3 (0, 0, 5);

	}

	void ScaleStay()
	{
		// Unlike GreenStar, only Image is rescaled, so the root and its collider still inherit the
		// parent's scale.
		Vector3 lossyScale = transform.FindChild ("Image").transform.lossyScale;
		Vector3 localScale = transform.FindChild ("Image").localScale;
		
		//常にdefaultscaleと同じスケールを保つ
		transform.FindChild ("Image").transform.localScale = new Vector3 (
			localScale.x / lossyScale.x * defaultScale.x,
			localScale.y / lossyScale.y * defaultScale.y,
			localScale.z / lossyScale.z * defaultScale.z
			);
		//画像の大きさは上とキャラのそれぞれの継承状態による。
		//ちなみにコライダーサイズは上と親（青星）の継承状態による。
		
		
	}
	
	void Move()
	{

		//角度リセット(例外)
		vector.transform.localRotation = vectorRotation;

		if (Snach == false) {

				// With number 2 the heading drops 0.1 degrees each frame, so the star curves.
				if(number==2)
				transform.eulerAngles-=new Vector3(0,0,0.1f);
			
				transform.position +=transform.TransformDirection(vector.transform.forward) * speed; 



				// With number 3 the step is applied twice, so the star moves at double speed.
				if(number==3)
				transform.position +=transform.TransformDirection(vector.transform.forward) * speed; 
		}


	}




	/// <summary>
	/// Both stars get this callback. The first to run sees Break false, sets the other's flag
	/// through SeStop and plays the sound, so the second stays silent.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		//画面領域から出たら破壊
		if (collider.name=="OutArea"&&Snach==false)
			Destroy (this.gameObject);
		//星同士がぶつかったら破壊
		if (collider.gameObject.tag == "Star") {

			//破壊エフェクト発生
			GameObject crash =Instantiate (Crash, this.transform.position, Quaternion.identity);
			//自分が初めて壊れた星かどうか
			if (Break == false) {
				//相手の星のスクリプトを取得
				collider.GetComponent<Star> ().SeStop ();
				//効果音を鳴らす
				crash.GetComponent<StarBreak>().SoundPlay();
				// Set on this star too, so a later Star contact in the same frame cannot play the
				// sound again.
				Break = true;
			}

			Destroy(this.gameObject);
		}
	}

	//こちら側で処理
	public void SeStop()
	{
		// Called by the other star in a collision so this one skips its crash sound.
		Break = true;
	}
}
