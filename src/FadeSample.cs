/*
 * When invoked, for example by a button, asks the shared FadeManager instance to load Scene1,
 * passing 2.0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FadeSample : MonoBehaviour {

    /// <summary> ボタンを押したらシーン移動 </summary>
    public void FadeScene() {
        FadeManager.Instance.LoadScene ("Scene1", 2.0f);
    }
}
