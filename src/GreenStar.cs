/*
 * A star that moves each frame along the forward direction of its "Vector" child and spins its
 * "Image" child, unless Snach is set. ScaleStay keeps the star's world scale at the value it had
 * in Start, even after it is parented under a scaled object. When it touches the area named
 * OutArea it is destroyed; when it touches another object tagged Star it spawns the Crash effect
 * and is destroyed.
 */
using UnityEngine;

public class GreenStar : StartBase{

	Quaternion vectorRotation;
	Transform vector;

	public GameObject Crash;
	[HideInInspector]
	public bool Snach = false;
	
	public Vector3 defaultScale = Vector3.zero;
	// Use this for initialization
	void Start () {
		//頂点情報取得
		vector = transform.FindChild("Vector").transform;
		//角度情報取得
		vectorRotation = transform.localRotation;
		
		
		// Recorded in world space so ScaleStay can restore this size under any parent.
		defaultScale = transform.lossyScale;
	}
	
	// Update is called once per frame
	void Update () {

		//Z回転値のみ取得
		this.gameObject.transform.localRotation = Quaternion.Euler (0, 0, this.gameObject.transform.localRotation.eulerAngles.z);
 
		Move ();
		// Runs after Move so the scale is corrected in the same frame it is drawn.
		ScaleStay ();


		//見た目用の自転
		if(Snach==false)
		transform.FindChild ("Image").transform.eulerAngles += new Vector3 (0, 0, 5);
		
	}

	void ScaleStay()
	{
		// The local scale is divided by the inherited factor and multiplied by the saved size. For
		// example, under a parent of scale 2 with local 1, lossy is 2, and with a default of 1 the
		// local scale becomes 1 / 2 * 1 = 0.5.
		Vector3 lossyScale = this.transform.lossyScale;
		Vector3 localScale = this.transform.localScale;
		
		//常にdefaultscaleと同じスケールを保つ
		this.transform.localScale = new Vector3 (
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

			// The step is speed per frame, not scaled by deltaTime, so the distance moved depends
			// on frame rate.
			transform.position +=transform.TransformDirection(vector.transform.forward) * speed; 

		}



	}
	
	
	
	
	void OnTriggerEnter(Collider collider)
	{

		//画面領域から出たら破壊
		if (collider.name=="OutArea")
			Destroy (this.gameObject);
		//星同士がぶつかったら破壊
		if (collider.gameObject.tag == "Star") {

			//破壊エフェクト発生
			Instantiate (Crash, this.transform.position, Quaternion.identity);
			Destroy(this.gameObject);

		}
	}
	
}
