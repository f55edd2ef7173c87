/*
 * Shows which characters the player has collected and returns to the Title scene when Space is
 * pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Collection : MonoBehaviour
{
    public GameObject[] question;
    public SaveManager Save;

    public int[] CharaCollection = new int[7];

    void Start()
    {
        Save.LoadCollection();
        // CharaTypes is read only after LoadCollection has filled it; question needs at least as
        // many entries as this array.
        CharaCollection = Save.CharaTypes;

        for (int i = 0; i < CharaCollection.Length; i++)
        {
            // A 1 marks a collected character, so its question-mark cover is hidden; any other
            // value leaves the cover showing.
            if (CharaCollection[i] == 1)
                question[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("Title");
        }
    }
}
