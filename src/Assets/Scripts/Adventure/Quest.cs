using UnityEngine;

public class Quest : MonoBehaviour
{
    private int _questID;   // 冒険ID


    // Use this for initialization
    void Start ()
    {
    }

    private void LoadAdventure( int adventureID )
    {
        _questID = adventureID;
        QuestTableData property = Table<QuestTableData>.GetProperty(_questID);
        if (property == null)
        {/*見つからない*/
            NativeDebug.LogError("QuestTableData Not Found : ID = " + _questID);
            return;
        }
        else
        {
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
