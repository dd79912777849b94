/*
 * Single card view that reveals one drawn item. Awake keeps the first instance as the singleton,
 * destroys any duplicate, and starts it hidden. Show plays a spin animation on either the
 * background or the item image, depending on the current draw grade. Setup fills the item image,
 * fragment hero overlay, star row and amount label.
 */
using UnityEngine;

public class JapanDrawItemCardUI : MonoBehaviour
{
    public static JapanDrawItemCardUI Instance;
    public UISprite _itemImage;
    public UISprite _itemImage_Hero;
    public UISprite _bgImage;
    public UITable StarTable;
    public GameObject[] stars;
    public UILabel _lbl_Item_Name;
    public GameObject FirePosition;

    public UILabel lbl_Num;
    void Awake()
    {
        // A second copy destroys itself, so Instance always refers to the first one created.
        if (Instance)
            Destroy(gameObject);
        else
        {
            Instance = this;
            Hide();
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);

        // At grade 4 or above the background spins and the item image is hidden. Below grade 4 the
        // item image spins instead.
        if (JapanDrawUI.Instance.CurGrade >= 4)
        {
            _itemImage.gameObject.SetActive(false);
            _bgImage.gameObject.SetActive(true);
           _bgImage.gameObject.GetComponent<Animation>().Play("card_spin");
        }
        else
        {
            _itemImage.gameObject.SetActive(true);
            _bgImage.gameObject.SetActive(false);
            _itemImage.gameObject.GetComponent<Animation>().Play("card_spin");
        }
    }

    public void Setup(bool atlasType, string dataCode, string name, int grade, int num)
    {
            // The item is looked up by its name only to decide the fragment overlay. The sprite
            // itself comes from dataCode and atlasType.
            ItemTableData itemData = ItemTable.GetPropertyFromName(name);
            if (itemData.ItemType == ItemTypeEnum.kFragment || itemData.ItemType == ItemTypeEnum.kHeroFragment)
            {
                HeroTableData hd = HeroTable.GetProperty(itemData.OptionPoint[0]);
                _itemImage_Hero.spriteName = hd.IconID;
            }
            else
            {
                _itemImage_Hero.spriteName = string.Empty;
            }
            _itemImage.atlas = atlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
            _itemImage.spriteName = dataCode;

        // Turns on the first grade stars and hides the rest. For example, grade 3 with five stars
        // shows stars 0 to 2.
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < grade)
                stars[i].SetActive(true);
            else
                stars[i].SetActive(false);
        }

        // A count label appears only for grade 0 items; graded items show stars instead.
        if (grade == 0)
            lbl_Num.text = "x" + num;
        else
            lbl_Num.text = string.Empty;
        StarTable.repositionNow = true;
    }
}
