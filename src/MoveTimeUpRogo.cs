using UnityEngine;

/// <summary>
/// Slides left at 5 units per second until it reaches SceneFinish.
/// </summary>
public class MoveTimeUpRogo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        this.transform.position += new Vector3(-5, 0, 0) * Time.deltaTime;
    }

    void OnTriggerEnter(Collider col)
    {
        // Reaching the SceneFinish trigger fades to the Result scene over 0.5 seconds.
        if (col.name == "SceneFinish")
            FadeManager.Instance.LoadScene("Result", 0.5f);

    }
}
