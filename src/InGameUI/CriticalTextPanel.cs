using UnityEngine;

public class CriticalTextPanel : MonoBehaviour
{
    public UILabel lbl_critical;

	// Use this for initialization
	void Start ()
	{
        lbl_critical.text = string.Format("[i]{0}[/i]", InGameMessageTable.GetPropertyFromLanguage("Critical"));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
