/*
 * Shows the cards from a draw. Show copies boxInfo from JapanDrawUI and clones one ResultCard per
 * entry into one or two of three table roots, chosen by count. Each card is then filled as a hero
 * or an item. Timed invokes act as one-shot delays: Reposition lays out the tables, and half a
 * second later AddEffect adds a shine to qualifying cards. Confirming hides everything, destroys
 * the cards and effects, and returns to the draw screen.
 */
using UnityEngine;
using System.Collections.Generic;
public class JapanDrawResult : MonoBehaviour
{
    public static JapanDrawResult Instance;
    public UITable _slotRoot1;
    public UITable _slotRoot2;
    public UITable _slotRoot3;
    public GameObject _slotPrefab;

    public BoxInfo[] boxInfo;
    public UILabel confirmLbl;

    public List<ResultCard> resultCard = new List<ResultCard>();

    public List<GameObject> resultCardEffect = new List<GameObject>();
    void Awake()
    {
        if (Instance)
            Destroy(gameObject);
        else
        {
            Instance = this;
            // Both Reposition and AddEffect cancel themselves on their first run, so these
            // repeating invokes behave as single delayed calls.
            CancelInvoke("Reposition");
            InvokeRepeating("Reposition", 1f, 1f);
            Hide();
        }

    }
	// Use this for initialization
	void Start () 
    {
        // The confirm label is localized once at Start.
        confirmLbl.text = InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Confirm");
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void OnClickConfirmButton()
    {
        Hide();
        TopInfoUI.Instance.Show();
        JapanDrawUI.Instance.Show();

        if (JapanDrawItemCardUI.Instance.gameObject.activeSelf)
        {
            JapanDrawItemCardUI.Instance.Hide();
        }

        // Destroys the shine effects made by AddEffect; the list is cleared afterwards so a later
        // draw starts empty.
        for (int i = 0; i < resultCardEffect.Count; i++)
        {
            Destroy(resultCardEffect[i]);
        }
        JapanDrawStars.Instance.HideSkipBtn();
        resultCardEffect.Clear();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        boxInfo = JapanDrawUI.Instance.boxInfo;
        CreateSlotObject();
    }

    public void Hide()
    {
        gameObject.SetActive(false);

        // Hide destroys every card and clears the list. Show only appends, so Hide must run
        // between draws or SetupSlotObject's count check fails.
        for (int i = 0; i < resultCard.Count; i++)
        {
            Destroy(resultCard[i].gameObject);
        }

        resultCard.Clear();
    }

    private void CreateSlotObject()
    {
        ResultCard tmpResultCard;
        if (boxInfo != null)
        {
            // The count picks the layout. Five or fewer cards go into root 1. With 6 to 12, the
            // first part goes into root 2 and the rest into root 3; for example, 7 cards give 4
            // and 3, 9 give 5 and 4, and 11 give 6 and 5. Any other count creates nothing and
            // skips setup.
            switch (boxInfo.Length)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    for (int i = 0; i < boxInfo.Length; i++)
                    {
                        tmpResultCard = NGUITools.AddChild(_slotRoot1.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        tmpResultCard.gameObject.name = "ResultCard" + i;
                        resultCard.Add(tmpResultCard);
                    }
                    SetupSlotObject();
                    break;
                case 6:
                case 7:
                case 8:
                    for (int i = 0; i < boxInfo.Length; i++)
                    {
                        if (i < 4)
                            tmpResultCard = NGUITools.AddChild(_slotRoot2.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        else
                            tmpResultCard = NGUITools.AddChild(_slotRoot3.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        tmpResultCard.gameObject.name = "ResultCard" + i;
                        resultCard.Add(tmpResultCard);
                    }
                    SetupSlotObject();
                    break;
                case 9:
                    for (int i = 0; i < boxInfo.Length; i++)
                    {
                        if (i < 5)
                            tmpResultCard = NGUITools.AddChild(_slotRoot2.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        else
                            tmpResultCard = NGUITools.AddChild(_slotRoot3.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        tmpResultCard.gameObject.name = "ResultCard" + i;
                        resultCard.Add(tmpResultCard);
                    }
                    SetupSlotObject();
                    break;
                case 10:
                case 11:
                case 12:
                    for (int i = 0; i < boxInfo.Length; i++)
                    {
                        if (i < 6)
                            tmpResultCard = NGUITools.AddChild(_slotRoot2.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        else
                            tmpResultCard = NGUITools.AddChild(_slotRoot3.gameObject, _slotPrefab).GetComponent<ResultCard>();
                        tmpResultCard.gameObject.name = "ResultCard" + i;
                        resultCard.Add(tmpResultCard);
                    }
                    SetupSlotObject();
                    break;
 
            }
        }
    }

    private void SetupSlotObject()
    {
        // Cards are filled only when their number matches boxInfo. Type 0 is set up as a hero and
        // type 1 as an item; other types leave the card unset.
        if (resultCard.Count == boxInfo.Length)
        {
            for (int i = 0; i < boxInfo.Length; i++)
            {
                if (boxInfo[i].type == 0)
                {
                    resultCard[i].SetupHero(boxInfo[i].itemId, boxInfo[i].itemNum);
                }
                else if (boxInfo[i].type == 1)
                {
                    resultCard[i].SetupItem(boxInfo[i].itemId, boxInfo[i].itemNum);
                }
            }
        }

        CancelInvoke("Reposition");
        // Restarting with no delay lays out the new cards at once. AddEffect still follows half a
        // second later.
        InvokeRepeating("Reposition", 0f, 1f);
    }
    
    void Reposition()
    {
        _slotRoot1.repositionNow = true;
        _slotRoot2.repositionNow = true;
        _slotRoot3.repositionNow = true;
        CancelInvoke("AddEffect");
        InvokeRepeating("AddEffect", 0.5f, 1.0f);
        // Each call sets repositionNow on all three tables, schedules AddEffect 0.5 seconds later,
        // and then cancels its own repeat.
        CancelInvoke("Reposition");
    }

    void AddEffect()
    {
        if (resultCard.Count > 0)
        {
            for (int i = 0; i < resultCard.Count; i++)
            {
                // Each card's type and hero table entry decide whether it earns a shine. The
                // returned effect objects are kept so the confirm button can destroy them.
                if (JapanDrawUI.Instance.CheckIsShowStar(resultCard[i].type, HeroTable.GetProperty(resultCard[i].cardId)))
                    resultCardEffect.Add(AddEffect(resultCard[i].Position, EffectID.kFX_Draw_Result_Shine_01, false));
            }
        }

        CancelInvoke("AddEffect");
    }

    public GameObject AddEffect(GameObject posObj, EffectID effectID, bool attach)
    {
        EffectInfo curEffectInfo = EffectInfoTable.GetPropertyFromEffectID(effectID);
        // If posObj has no NavMeshAgent, one is added. Its transform, which is posObj's transform,
        // supplies the rotation applied to the effect.
        NavMeshAgent navMesh = posObj.GetComponent<NavMeshAgent>();
        if (navMesh == null)
        {
            navMesh = posObj.gameObject.AddComponent<NavMeshAgent>();
        }

        // With no effect info for the id, nothing is spawned and null is returned.
        if (curEffectInfo == null || navMesh == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(curEffectInfo.EffectSound) == false)
        {
            SoundManager.Instance.PlaySound(curEffectInfo.EffectSound);
        }

        GameObject effectPrefab = ResourceManager.Instance.RetrieveObject<GameObject>(curEffectInfo.PrefabPath);

        if (effectPrefab != null)
        {
            GameObject skillEffectObject = null;
            GameObject bone = SystemUtil.FindChild(transform, curEffectInfo.Bone);

            Vector3 position = new Vector3(0, 0, 0);

            skillEffectObject = (GameObject)Instantiate(effectPrefab);

            // The effect is parented under posObj so that it follows the card.
            skillEffectObject.transform.parent = posObj.gameObject.transform;


            position = Vector3.zero;
            Vector3 rotation = navMesh.transform.eulerAngles;
       

            // When attach is false, the effect is centered on posObj and takes its world rotation.
            if (skillEffectObject != null && attach == false)
            {
                skillEffectObject.transform.localPosition = position;
                skillEffectObject.transform.eulerAngles = rotation;
            }

            // A positive LifeTime adds a DestroyTimer with that value as LengthFrame; otherwise
            // the effect stays until destroyed elsewhere.
            if (curEffectInfo.LifeTime > 0.0f)
            {
                DestroyTimer tmpTimer = skillEffectObject.AddComponent<DestroyTimer>();
                tmpTimer.LengthFrame = curEffectInfo.LifeTime;
            }

            return skillEffectObject;
        }

        // A missing prefab is logged with its path and returns null.
        NativeDebug.LogError("Effect Prefab Not Found Path : " + curEffectInfo.PrefabPath);
        return null;
    } // GameObject AddEffect(..)
}
