/*
 * Keeps a seven-entry int collection in PlayerPrefs under "Collection" through PlayerPrefsX;
 * SaveCollection sets one slot to 1.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour {

    const string CollectionKey = "Collection";
    public int[] CharaTypes = new int[7];

    public SaveManager()
    {

    }

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void LoadCollection()
    {
        CharaTypes = PlayerPrefsX.GetIntArray(CollectionKey, 0, 7);
        for (int i = 0; i < CharaTypes.Length; i++)
        {
            Debug.Log("Load" + i +"is"+CharaTypes[i]);
        }
    }

    public void SaveCollection(int charaNum)
    {
        // Reloads first, so a missing key yields seven zeros. An index outside 0 to 6 rewrites the
        // array unchanged.
        LoadCollection();
        for (int i = 0; i < CharaTypes.Length; i++)
        {
            if (i == charaNum)
            {
                CharaTypes[i] = 1;
            }

        }
        PlayerPrefsX.SetIntArray(CollectionKey, CharaTypes);
    }
}
