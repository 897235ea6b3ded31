/*
 * Level-select screen that builds one LevelItem per road from the level config, lays them out
 * horizontally in a paged scroll view, and tracks the level under the current page. When the
 * player has no energy, it may open the Reward timer dialog, up to the daily limit. Its Update
 * keeps the energy label's text and font size in step with GameData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SelectWindow : UIWindow
{
    [SerializeField]
    private GameObject levelItem;
    [SerializeField]
    private PageView page;
    [SerializeField]
    private RectTransform content;
    [SerializeField]
    private Text TiLiNumber;
    #region 变量
    /// <summary>
    /// The level card currently shown; OnPageChanged and OnHide call OnHidde on it before switching
    /// or leaving.
    /// </summary>
    LevelItem _curItem;

    List<LevelItem> _items = new List<LevelItem>();//记录生成的关卡
    #endregion

    #region override方法
    //UI显示完成后的回调
    public override void OnShow(object param = null)
    {
        levelItem.SetActive(false);
        base.OnShow(null);
        
        InitLevelInfo();
        // Subscribed on every show and removed in OnHide, so handlers do not stack.
        page.OnPageChanged += OnPageChanged;
        // The page index is CurLevel - 1, to match the index + 1 offset used in OnPageChanged.
        page.pageTo(GameData.Instance.GetInt("CurLevel", 0)-1);
        int TiLi = GameData.Instance.GetInt("TiLi", 0);
        Debug.LogError("Num...." + TiLi);
        if (TiLi > 0)
        {
        }
        else
        {
            int dayTimeNum = PlayerPrefs.GetInt("DayTimeNum", 0);
            // The timed reward is offered while DayTimeNum is at most 5, and that count is passed
            // as the config ID to Reward.Info.
            if (dayTimeNum <= 5)
            {
                UIMount.Instance.MountDlg(DlgId.Reward);
                Reward.Instance.Info(dayTimeNum,true);
                
            }
        }
        
       
    }

    private void OnEnable()
    {

        // Runs whenever the object is enabled, separate from the window's OnShow cycle.
        PayControl.Instance.ShowAD(2);


    }

    void Update()
    {
        // Font size follows the digit count of the energy: 4 digits give 25, 5 give 20, 6 give 16,
        // and anything else gives 30; for example, 12345 uses 20.
        int length = GameData.Instance.GetInt("TiLi", 0).ToString().Length;

        if(length == 4)
        {
            TiLiNumber.fontSize = 25;

        }
        else if (length == 5)
        {
            TiLiNumber.fontSize = 20;
        }
        else  if (length == 6)
        {
            TiLiNumber.fontSize = 16;
        }
        else
        {
            TiLiNumber.fontSize = 30;
        }
        TiLiNumber.text = GameData.Instance.GetInt("TiLi", 0).ToString();
    }
    #endregion


    /// <summary>
    ///初始化关卡数据
    /// </summary>
    public void InitLevelInfo()
    {
        // Old cards are destroyed first so that rebuilding on each show does not duplicate them.
        if (_items != null)
        {
            foreach (LevelItem item in _items)//移除旧的UI
            {
                Destroy(item.gameObject);
            }
            _items.Clear();
        }
        
        int count = RoadMgr.Instance.RoadCount;
        // Cards start at x = 255 and are spaced 410 apart at y = -384; three levels give x = 255,
        // 665 and 1075.
        float x = 255;
        float y = -384;
        for (int i = 0; i < count; ++i)
        {
            GameObject go = UnityEngine.Object.Instantiate(levelItem);
            _items.Add(go.GetComponent<LevelItem>());
            go.GetComponent<LevelItem>().SetInfo(ConfigList.Instance.levelConfig.GetInfo(i + 1));
            go.transform.SetParent(content);
            go.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            go.transform.localPosition = new Vector3(x, y, 0);

            go.SetActive(true);
            x += 410;
        }
        // Content width is 410 per level, which matches the spacing so the pager can page through
        // every card.
        content.sizeDelta = new Vector2(410 * count,690);

        page.ResetPos(count);
       
    }

    public void OnPageChanged(int index)
    {
        if (_curItem != null)
        {
            _curItem.OnHidde();
        }
        // The list index is page index + 1, so the page index has to stay below count - 1, or the
        // lookup runs past the list.
        _items[index+1].OnShow();
        _curItem = _items[index+1];
        // curLevel is then read by ResultWindow and RewardWindow, which add 1 again for the config
        // ID.
        RoadMgr.Instance.curLevel = index + 1;
    }
    public override void OnHide()
    {
        if (_curItem != null)
        {
            _curItem.OnHidde();
            _curItem = null;
        }
        base.OnHide();
        page.OnPageChanged -= OnPageChanged;
    }
    /// <summary>
    /// 返回到首页面
    /// </summary>
    public void BtnHandlerReturnHome()
    {
        // Returns to the main window, turns the main sound back on, and lets RunnerControl switch
        // as well if it exists.
        UIMount.Instance.MountWindow(WindowId.MainWindow);
        UIMount.Instance.MainSound.SetActive(true);
        if (RunnerControl.Instance != null)
        {
            RunnerControl.Instance.myMainWindow();
        }
    
    }
    public void BtnHandlerShop()
    {
        UIMount.Instance.MountDlg(DlgId.ShopDlg);
    }
}
