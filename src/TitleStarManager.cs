/*
 * Spawns title-screen stars every createTime seconds from a random spawn point. The prefabs follow
 * the fixed order in PatternStaffStars, and count steps through it and wraps after the seventh
 * entry, so the sequence repeats forever.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleStarManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] starList;
    [SerializeField]
    private GameObject[] createPosition;
    [SerializeField]
    private GameObject Stars;
    [SerializeField]
    private float createTime = 1;

    /// <summary>
    /// Starts at 0, so the first star appears only after a full createTime interval.
    /// </summary>
    private  float time = 0;

    public int count = 0;

    /// <summary>
    /// Each value indexes starList, so starList needs at least seven prefabs.
    /// </summary>
    private int[] PatternStaffStars = { 1, 4, 5, 0, 6, 3, 2 };

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time += 1 * Time.deltaTime;

        if (createTime <= time)
        {
            int num = Random.Range(0, createPosition.Length);

            GameObject star = Instantiate(starList[PatternStaffStars[count]], createPosition[num].transform.position, createPosition[num].transform.rotation);
            star.transform.parent = Stars.transform;

            star = null;

            // count runs from 0 to 6 and then back to 0, matching the seven entries in
            // PatternStaffStars.
            if (count < 6)
                count++;
            else if (count == 6)
                count = 0;
            time = 0;

        }
    }

}
