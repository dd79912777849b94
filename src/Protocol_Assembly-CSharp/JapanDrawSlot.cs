/*
 * One selectable entry in the draw list. Setup binds its name, DrawInfo, drag camera and button
 * image. A click makes that DrawInfo current in JapanDrawUI and shows it.
 */
using UnityEngine;

public class JapanDrawSlot : MonoBehaviour
{
    public UIDragCamera dragCamera;
    public UILabel lbl_Name;
    public DrawInfo drawInfo;
    public GameObject selectObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Setup(string name, string btnIcon, DrawInfo info, UIDraggableCamera draggableCamera)
    {
        lbl_Name.text = name;
        drawInfo = info;
        // Links the slot to the list's draggable camera so that dragging on the slot scrolls the
        // list.
        dragCamera.draggableCamera = draggableCamera;
        GetComponent<LoadImage>().SetTexture(btnIcon, new Vector2(785,270),drawInfo.id);
    }

    public void OnClickSlot()
    {
        JapanDrawUI.Instance.OncloseHelp();
        // CurDrawInfo is set before ShowCurDrawInfo so the view displays this slot's draw.
        JapanDrawUI.Instance.CurDrawInfo = drawInfo;
        JapanDrawUI.Instance.ShowCurDrawInfo();
    }
}
