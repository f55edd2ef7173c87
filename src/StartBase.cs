using UnityEngine;

/// <summary>
/// Shared data for stars: speed, the point changes given when destroyed, and a spawn pattern
/// number.
/// </summary>
public class StartBase : MonoBehaviour {


	public float speed = 1;

	//星ごとの点数を持たせる
	public float RedPoint=0;
	public float GreenPoint=0;
	public float YellowPoint=0;

	//生成角度を格納
	public int number=0;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Needs objects tagged ScoreManager and FontEffect in the scene.
	/// </summary>
	public void Dead()
	{
		GameObject ScoreManager = GameObject.FindGameObjectWithTag ("ScoreManager");

		//ポイントを加える
		ScoreManager.GetComponent<ScoreManager> ().PointPlus (RedPoint, GreenPoint, YellowPoint);
		//違う色の星を壊した数を数える
		ScoreManager.GetComponent<ScoreManager> ().CountStar(number);

        //フォントエフェクトを作る
        GameObject.FindGameObjectWithTag("FontEffect").GetComponent<FontEffect>().Add(RedPoint, GreenPoint, YellowPoint, this.transform.position);
    }
}
