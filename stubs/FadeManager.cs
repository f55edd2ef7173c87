// Stand-in: a small working replacement of the fade-and-load asset, which can't be had here,
// written from its callers: Instance, made on first use and kept across loads, and LoadScene,
// which fades a black Image in over interval, loads the scene and fades it out again.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour {

	static FadeManager instance;
	Image black;

	public static FadeManager Instance {
		get {
			if (instance == null) {
				GameObject fade = new GameObject("FadeManager", typeof(RectTransform));
				instance = fade.AddComponent<FadeManager>();
				instance.black = fade.AddComponent<Image>();
				instance.black.color = new Color(0, 0, 0, 0);
				DontDestroyOnLoad(fade);
			}
			return instance;
		}
	}

	public void LoadScene(string scene, float interval) {
		StartCoroutine(Fade(scene, interval));
	}

	IEnumerator Fade(string scene, float interval) {
		for (float t = 0; t < interval; t += Time.deltaTime) {
			black.color = new Color(0, 0, 0, t / interval);
			yield return null;
		}
		black.color = new Color(0, 0, 0, 1);
		SceneManager.LoadScene(scene);
		for (float t = interval; t > 0; t -= Time.deltaTime) {
			yield return null;
			black.color = new Color(0, 0, 0, t / interval);
		}
		black.color = new Color(0, 0, 0, 0);
	}
}
