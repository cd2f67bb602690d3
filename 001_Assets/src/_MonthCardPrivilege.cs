/*
 * Fills one page of the month-card privilege view: six slots, two in each of three ListItemMod
 * groups. Awake collects each slot's name, content and icon widgets into three parallel arrays,
 * and InitUI(page) fills them from the MonthPrivilege config. Awake must therefore run before
 * InitUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MonthCardPrivilege : JDBehaviour
{
    [SerializeField] 
    private Text[]  _nameText;
    [SerializeField]
    private Text[]  _contentText;
    [SerializeField]
    private Image[]  _iconImg;


    #region Awake
    public override void Awake()
    {
        // The order is Mod1/01, Mod1/02, Mod2/01 through Mod3/02, and index i in all three arrays
        // points to the same slot.
        _nameText =new Text[]{
            transform.Find<Text>("ListItemMod1/01/NameText"),
            transform.Find<Text>("ListItemMod1/02/NameText"),
            transform.Find<Text>("ListItemMod2/01/NameText"),
            transform.Find<Text>("ListItemMod2/02/NameText"),
            transform.Find<Text>("ListItemMod3/01/NameText"),
            transform.Find<Text>("ListItemMod3/02/NameText")
        };

        _contentText = new Text[]{
            transform.Find<Text>("ListItemMod1/01/ContentText"),
            transform.Find<Text>("ListItemMod1/02/ContentText"),
            transform.Find<Text>("ListItemMod2/01/ContentText"),
            transform.Find<Text>("ListItemMod2/02/ContentText"),
            transform.Find<Text>("ListItemMod3/01/ContentText"),
            transform.Find<Text>("ListItemMod3/02/ContentText")
        };

        _iconImg = new Image[]{
            transform.Find<Image>("ListItemMod1/01/Icon/Img_Icon"),
            transform.Find<Image>("ListItemMod1/02/Icon/Img_Icon"),
            transform.Find<Image>("ListItemMod2/01/Icon/Img_Icon"),
            transform.Find<Image>("ListItemMod2/02/Icon/Img_Icon"),
            transform.Find<Image>("ListItemMod3/01/Icon/Img_Icon"),
            transform.Find<Image>("ListItemMod3/02/Icon/Img_Icon")
        };
    }
    #endregion

    public void InitUI(int page)
    {
        // Privilege ids are 1-based: slot i on page p shows id p*6+i+1, so page 1 covers ids 7 to
        // 12. Slots past the configured total are hidden; with 8 privileges, page 1 shows ids 7
        // and 8 and hides the other four slots.
        int numStart = page * 6;
        int totalNum = Cfg.MonthPrivilege.GetPrivilegeCount();
        int index = 0;
        for (int i = 0; i < 6; i++ )
        {
            if (numStart + i < totalNum)
            {
                _nameText[i].gameObject.SetActive(true);
                _contentText[i].gameObject.SetActive(true);
                _iconImg[i].gameObject.SetActive(true);

                index = numStart + i + 1;
                _iconImg[i].sprite = Cfg.MonthPrivilege.GetPrivilegeIconById(index);
                _nameText[i].text = Cfg.MonthPrivilege.GetPrivilegeNameById(index);
                _contentText[i].text = Cfg.MonthPrivilege.GetPrivilegeContentById(index);
            }
            else
            {
                _nameText[i].gameObject.SetActive(false);
                _contentText[i].gameObject.SetActive(false);
                _iconImg[i].gameObject.SetActive(false);
            }
        }
    }
}
