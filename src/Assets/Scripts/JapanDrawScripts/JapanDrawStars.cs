using UnityEngine;

public class JapanDrawStars : MonoBehaviour {

    /// <summary>
    /// Single scene instance; Awake keeps the first one and destroys any later duplicate's
    /// GameObject.
    /// </summary>
    public static JapanDrawStars Instance;
    public Animation starAnimation;
    public GameObject obj_Name;
    public UILabel label_Name;
    public UILabel label_Title;
    public UITable table_Name;
    public GameObject skipBtn;
    public UILabel skipLabel;

    void Awake()
    {
        if(Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        // The name panel starts hidden until ShowName is called.
        HideName();
    }
    public void ShowName(int id)
    {
        HeroTableData data = HeroTable.GetProperty(id);
        string name = data.name;
        string title = data.Title;
        if (data.HeroType != (int)HeroType.Material_Combine && data.HeroType != (int)HeroType.Material)
        {
            // Name and title are wrapped in the grade colour code, and "[-]" closes that colour
            // tag. Both branches format the same way.
            name = string.Format("{0}{1}[-]", HeroGradeColor.GetHeroGradeColor(data.Colour), name);
            title = string.Format("{0}{1}[-]", HeroGradeColor.GetHeroGradeColor(data.Colour), title);
        }
        else
        {
            name = string.Format("{0}{1}[-]", HeroGradeColor.GetHeroGradeColor(data.Colour), name);
            title = string.Format("{0}{1}[-]", HeroGradeColor.GetHeroGradeColor(data.Colour), title);
        }
        label_Name.text = name;
        label_Title.text = title;
        // Makes the table lay out its children again after the label text changes.
        table_Name.repositionNow = true;
        this.gameObject.SetActive(true);
        obj_Name.SetActive(true);
    }
    public void HideName()
    {
        obj_Name.SetActive(false);
    }
    public void OnClickSkip()
    {
        JapanDrawUI.Instance.isFirstSkip = true;
        // Moving the draw index to boxInfo.Length leaves no draws remaining in the sequence.
        JapanDrawUI.Instance.CurDrawIdx = JapanDrawUI.Instance.boxInfo.Length;
        if (JapanDrawItemCardUI.Instance.gameObject.activeSelf)
        {
            JapanDrawItemCardUI.Instance.Hide();
        }
        if (JapanDrawUI.Instance._modelObject != null)
        {
            GameObject.Destroy(JapanDrawUI.Instance._modelObject);
        }
        JapanDrawStars.Instance.HideSkipBtn();
        HideName();
        // Stops the star animation only when its object is active, then hides it.
        if (starAnimation.gameObject.activeSelf)
        {
            starAnimation.Stop();
            starAnimation.gameObject.SetActive(false);
        }
        // Hides every effect object so none stays visible after skipping.
        if (JapanDrawUI.Instance.allEffectsObjList.Count > 0)
        {
            for (int i = 0; i < JapanDrawUI.Instance.allEffectsObjList.Count; i++)
            {
                JapanDrawUI.Instance.allEffectsObjList[i].SetActive(false);
            }
        }

       
        // Clears sound before control passes to GotoShowDraw.
        SoundManager.Instance.ClearSound();
        JapanDrawUI.Instance.GotoShowDraw();
    }

    public void ShowSkipBtn()
    {
        // The button shows only when the global "IsSkipDraw" entry's Note is 1. Any other value
        // hides it.
        if (Table<GlobalTableData>.GetProperty("IsSkipDraw").Note == 1)
        {
            skipBtn.gameObject.SetActive(true);
        }
        else
        {
            skipBtn.gameObject.SetActive(false);
        }
    }
    public void HideSkipBtn()
    {
        skipBtn.gameObject.SetActive(false);
    }
    void Start()
    {
        // Fills the skip label with localized text once, at Start.
        skipLabel.text = InGameMessageTable.GetPropertyFromLanguage("SkipTheStory");
    }
    void Update()
    {

    }
}
