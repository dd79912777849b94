using UnityEngine;

public class EvasionTextPanel : MonoBehaviour
{
    public UILabel lbl_evasion;

	// Use this for initialization
	void Start()
	{
        lbl_evasion.text = string.Format("[i]{0}[/i]", InGameMessageTable.GetPropertyFromLanguage("kState_Missup"));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
