/*
 * Places an NGUI icon over a town world object and handles clicks on the icon or on that object.
 * SetTownObject must run before UpdateClickObjectPos, because the position update reads the stored
 * owner object. UpdateClickObjectPos projects the owner's world position from the main camera into
 * the NGUI camera's space. Both click handlers do the same two things: they create the adventure
 * quest UI if none exists, then pass control to the town lobby's invasion boss handler.
 */
using UnityEngine;

/// <summary>
/// 악모 차원의 악몽(습격 보스전) 아이콘을 관리한다
/// </summary>
public class InvasionBossTownIcon : MonoBehaviour
{
    private Camera _guiCam;
    private GameObject _ownerObject;

    void Awake()
    {
        
    }

    void Update()
    {
       
    }

    public static void Unlock()
    {
       
    }

    public void SetTownObject(GameObject obj)
    {
        _ownerObject = obj;
    }

    //UI의 위치 갱신
    public void UpdateClickObjectPos()
    {
        Camera cam = Camera.main;
        Camera uiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("NGUI"));
        if (cam != null && uiCam != null)
        {
            // The point passes through the main camera's viewport (0..1 range) and back out of the
            // UI camera at the same viewport point, so an object at screen center lands at the UI
            // camera's center.
            Vector3 cpos2 = uiCam.ViewportToWorldPoint(cam.WorldToViewportPoint(_ownerObject.gameObject.transform.position));
            if (gameObject != null)
            {
                // z is forced to 0 so the icon stays on the UI plane.
                gameObject.transform.position = new Vector3(cpos2.x, cpos2.y, 0f);
            }
        }
    }
    //UI 아이콘 터치
    public void OnClickTownObjectIcon()
    {
        //모험 퀘스트 UI가 없으면, 컨트롤 UI 관련 토글을 해준다
        if (AdvQuestUI.Instance == null)
        {
            GameObject obj;
            // The joystick option selects which quest UI prefab is added under the UIManager.
            if (GameOptionsUI.Instance.IsJoystick)
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
            }
            else
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);
            }

            AdvQuestUI questUI = obj.GetComponent<AdvQuestUI>();
            questUI.AddPacket();
        }

        // This runs whether or not the quest UI was just created.
        TownLobbyUI.Instance.OnInvasionBossClick();
    }

    //UI 아이콘으로 연결된 오브젝트를 터치했을 때
    public void OnObjectClick()
    {
        if (AdvQuestUI.Instance == null)
        {
            GameObject obj;
            if (GameOptionsUI.Instance.IsJoystick)
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
            }
            else
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);
            }

            AdvQuestUI questUI = obj.GetComponent<AdvQuestUI>();
            questUI.AddPacket();
        }

        TownLobbyUI.Instance.OnInvasionBossClick();
    }
}
