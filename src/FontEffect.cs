/*
 * Spawns short-lived sprite effects near a point to show which of the three colour scores rose or
 * fell. Add checks each colour's change and creates one fontObject copy for every non-zero value,
 * so a single call can produce up to three effects. The sound is played on only the first effect
 * created in each call, so stacked effects do not play over each other.
 */
using UnityEngine;

//同時に数値が上がったらエフェクト演出

public class FontEffect : MonoBehaviour {

	//フォント種類リスト
	public Sprite[] spriteList;

	//エフェクトオブジェクト
	public GameObject fontObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Add(float Red,float Green,float Yellow ,Vector3 position)
	{
		// Local to one call, so each call to Add can play the sound again.
		bool isPlaySound = false;

		//赤が下がったら
		if (Red < 0) {
			// Decreases are placed one unit below the point and increases one unit above; z -5
			// sets the effect apart from the star along the z axis.
			GameObject effect = Instantiate (fontObject, position + new Vector3 (0, -1, -5), Quaternion.Euler (0, 0, 0));
			// spriteList is read at indices 0 to 5 (red down, red up, green down, green up, yellow
			// down, yellow up), so it needs at least six sprites.
			effect.GetComponent<SpriteRenderer> ().sprite = spriteList [0];
			if (isPlaySound == false) {
				isPlaySound = true;
				effect.GetComponent<FontObject> ().SoundOn ();
			}
		}
		//赤が上がったら
		if (Red > 0) {
			GameObject effect = Instantiate (fontObject, position + new Vector3 (0, 1, -5), Quaternion.Euler (0, 0, 0));
			effect.GetComponent<SpriteRenderer> ().sprite = spriteList [1];
			if (isPlaySound == false) {
				isPlaySound = true;
				effect.GetComponent<FontObject> ().SoundOn ();
			}
		}
		//緑が下がったら
		if (Green < 0) {
			GameObject effect = Instantiate (fontObject, position + new Vector3 (0, -1, -5), Quaternion.Euler (0, 0, 0));
			effect.GetComponent<SpriteRenderer> ().sprite = spriteList [2];
			if (isPlaySound == false) {
				isPlaySound = true;
				effect.GetComponent<FontObject> ().SoundOn ();
			}
		}
		//緑が上がったら
		if (Green > 0) {
			GameObject effect = Instantiate (fontObject, position + new Vector3 (0, 1, -5), Quaternion.Euler (0, 0, 0));
			effect.GetComponent<SpriteRenderer> ().sprite = spriteList [3];
			if (isPlaySound == false) {
				isPlaySound = true;
				effect.GetComponent<FontObject> ().SoundOn ();
			}
		}
		//黄が下がったら
		if (Yellow < 0) {
			GameObject effect = Instantiate (fontObject, position + new Vector3 (0, -1, -5), Quaternion.Euler (0, 0, 0));
			effect.GetComponent<SpriteRenderer> ().sprite = spriteList [4];
			if (isPlaySound == false) {
				isPlaySound = true;
				effect.GetComponent<FontObject> ().SoundOn ();
			}
		}
		//黄が上がったら
		if (Yellow > 0) {
			// For example, Red = -1 and Yellow = 3 create two effects using sprites 0 and 5, and
			// only the red one plays the sound.
			GameObject effect = Instantiate (fontObject, position + new Vector3 (0, 1, -5), Quaternion.Euler (0, 0, 0));
			effect.GetComponent<SpriteRenderer> ().sprite = spriteList [5];
			if (isPlaySound == false) {
				isPlaySound = true;
				effect.GetComponent<FontObject> ().SoundOn ();
			}
		}

	}
}
