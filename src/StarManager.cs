/*
 * Spawns coloured stars during play from a pre-shuffled list. Start builds createList with R_Num
 * red, G_Num green and Y_Num yellow entries, then shuffles it. After the TimeManager countdown
 * ends, Update spawns one star every createTime seconds, taking the next entry in createList and a
 * random spawn point. It returns to the start of the list after reaching its end, so the colour
 * mix repeats in the same shuffled order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class StarManager : MonoBehaviour
{


    //生成パターンを格納
    [SerializeField]
    private int[]      createList;
    [SerializeField]
    private GameObject[] starList;
    [SerializeField]
    private GameObject[] createPosition;
    [SerializeField]
    private GameObject Stars;

    //それぞれの色の星の数
    [SerializeField]
    private int R_Num = 0;
    [SerializeField]
    private int G_Num = 0;
    [SerializeField]
    private int Y_Num = 0;

    //生成星のリストの添え字
    private int createListNumber = 0;


    [SerializeField]
    private float createTime = 1;

    /// <summary>
    /// Set to createTime in Start so the first star appears as soon as the countdown ends.
    /// </summary>
    private float time = 0;



    // Use this for initialization
    void Start()
    {
        //星生成時間を調整
        time = createTime;
        //生成する星の配列を作成
        // With all counts at zero the list is empty, and the first spawn would index past its end.
        createList = new int[R_Num + G_Num + Y_Num];

        // Write index shared by the three loops. For example, R=2, G=1, Y=1 gives [0, 0, 1, 2]
        // before the shuffle.
        int j=0;

        //赤
        for (int i = 0; i < R_Num; i++)
        {
            // The values 0, 1 and 2 index starList, so starList needs at least three prefabs in
            // red, green, yellow order.
            createList[j] = 0;
            j++;
        }
        //緑
        for (int i = 0; i < G_Num; i++)
        {
            createList[j] = 1;
            j++;
        }
        //黄
        for (int i = 0; i < Y_Num; i++)
        {
            createList[j] = 2;
            j++;
        }

        //重複なしに生成する星をシャッフル
        numRandom();
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the TimeManager by name every frame; no stars spawn or time accumulates until
        // isCountDown is false.
        if (GameObject.Find("TimeManager").GetComponent<TimeManager>().isCountDown == true)
        {
            return;
        }
        time += 1 * Time.deltaTime;

        if (createTime <= time)
        {
            int num = Random.Range(0, createPosition.Length);
            int num2 = Random.Range(0, starList.Length);

            // The star is parented under Stars so spawned stars are grouped in the hierarchy.
            GameObject star = Instantiate(starList[createList[createListNumber]], createPosition[num].transform.position, createPosition[num].transform.rotation);
            star.transform.parent = Stars.transform;

            star = null;
            time = 0;

            // Advances through the list and wraps to 0 after the last entry.
            createListNumber++;

            if (createList.Length <= createListNumber)
                createListNumber = 0;
        }
    }

    void numRandom()
    {
        for (int i = 0; i < createList.Length; i++)
        {
            // Each slot is swapped with a random slot anywhere in the array, so counts per colour
            // stay unchanged and only the order changes.
            int rnd = UnityEngine.Random.Range(0, createList.Length);

            int temp = createList[i];

            createList[i] = createList[rnd];

            createList[rnd] = temp;
        }
    }

}
