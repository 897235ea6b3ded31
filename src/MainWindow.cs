/*
 * Drives the main menu screen. OnShow puts the runner in its idle pose, rebuilds the character
 * avatar buttons from the children of ShowBtn, recolours the models and asks Net which gift packs
 * to offer, opening the gift dialog when any remain. The selected character is held in PlayerId;
 * PlayerInfo buttons change it, and Update, ChangeMaterials, the smoke effects and BtnHanderPlay
 * read it. Update runs every frame while the window is active: it refreshes the stamina text and
 * name, handles the back key and holds the runner still.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainWindow : UIWindow
{
    public static MainWindow Instance;
    /// <summary>
    /// Zero-based index of the shown character. It starts at 2 and indexes materials, PlayerObj,
    /// idleingSmokes and the role config.
    /// </summary>
    public int PlayerId = 2;

    /// <summary>
    /// Cached from BackCamera on the first OnShow. OnHide uses it, so OnShow must run before
    /// OnHide.
    /// </summary>
    private Camera mainRoleCamera;

    [Serializable]
    public class ContentObj
    {
        public GameObject mainUI;
        public GameObject backUI;
    }
    [SerializeField]
    private ContentObj[] contents;

    [SerializeField]
    public Animator Logo;
    [SerializeField]
    private Camera MainAnimation;
    [SerializeField]
    private Camera Camer_Player;
    public List<GameObject> ShowPlayerBtn;
    public GameObject ShowBtn;
    public List<GameObject> PlayerObj;

    public List<GameObject> materials;
    public Material Material_Bule;
    public Material CubeMan_01;

    public Text PlayerName;
    [SerializeField]
    private Text Price;
    [SerializeField]
    private GameObject BuyBtn_Have;
    [SerializeField]
    private GameObject BuyBtn;
    [SerializeField]
    private Text TiLiNumber;
    public GameObject RoadMgr;
    public GameObject bannerLoad;
    private int curContent;

    // Use this for initialization
    void OnEnable()
    {
        // Both ad slots are requested each time this object becomes enabled.
        PayControl.Instance.ShowAD(1);
        PayControl.Instance.ShowAD(5);
    }
    void Awake()
    {
        Instance = this;
    }
    public void MainWindowShowAD()
    {
        if (gameObject.activeSelf)
        {
            PayControl.Instance.ShowAD(1);
        }
    }
    public override void OnShow(object param = null)
    {
        curContent = 0;
        RunnerControl.Instance.trail.SetTrail(false);
        if (mainRoleCamera == null)
        {
            mainRoleCamera = BackCamera.Instance.GetComponent<Camera>();
        }
        mainRoleCamera.gameObject.SetActive(true);

        RunnerControl.Instance.SM.ChangeState<IdleState>();
        RunnerControl.Instance.runningSmoke.SetActive(false);
        RunnerControl.Instance.idleingSmoke.SetActive(true);
        // Only the idle smoke whose index equals PlayerId stays on. If PlayerId is outside the
        // list, every smoke is turned off.
        for (int i = 0; i < RunnerControl.Instance.idleingSmokes.Count; i++)
        {
            if (PlayerId == i)
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(true);
            }
            else
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(false);
            }
        }
        base.OnShow(param);
        // The mainlogo flag is cleared before the coroutine starts, so the logo animation plays
        // only on the first show after the flag is set.
        if (UIMount.Instance.mainlogo)
        {
            UIMount.Instance.mainlogo = false;
            StartCoroutine(LogoMove());
        }

        #region 显示头像部分
        // The list is rebuilt from the current children of ShowBtn, and child i receives role
        // config entry i, so button order follows hierarchy order.
        ShowPlayerBtn.Clear();
        for (int i = 0; i < ShowBtn.transform.childCount; i++)
        {
            ShowPlayerBtn.Add(ShowBtn.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < ShowPlayerBtn.Count; i++)
        {
            ShowPlayerBtn[i].GetComponent<PlayerInfo>().InFo(i);
        }
        #endregion

        #region 调用各个界面显示部分


        ChangeMaterials();
        // GiftNodeInfo replaces Net.mGiftNode with the packs that can still be offered. For
        // example, once a successful SDKBuy sets Bfdlb to 1, pack "2" is filtered out.
        Net.Instance.GiftNodeInfo(GiftNode.GiftNode_Main);
        if (Net.Instance.mGiftNode.Count != 0)
        {
            UIMount.Instance.MountDlg(DlgId.GiftBag);
        }
        #endregion
    }

    #region 按钮点击事件
    public void BtnHanderPlay()
    {
        // Ownership flags are one-based: PlayerId 0 checks flag 1, and the default PlayerId 2
        // checks flag 3.
        if (GameData.Instance.GetBoolPlayer(PlayerId + 1))
        {
            UIMount.Instance.MountWindow(WindowId.SelectWindow);
        }
        else
        {
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "提示";
                Tishi.Instance.info.text = "尚未拥有该角色，请购买该角色";
            }
            Debug.LogError("没拥有该角色.....");
        }
    }
    public void BtnHandlerSet()
    {
        UIMount.Instance.MountDlg(DlgId.SetDlg);
    }

    public void BtnHandlerRank()
    {
        UIMount.Instance.MountDlg(DlgId.RankDlg);
    }

    public void BtnHandlerShop()
    {
        UIMount.Instance.MountDlg(DlgId.ShopDlg);
    }
    #endregion

    private void Update()
    {
        // Camera depth follows the first content panel: when it sits at the local origin both
        // cameras drop to depth 0, and any offset raises them to 3.
        if (contents.Length > 0)
        {
            if (contents[0].mainUI.transform.localPosition == Vector3.zero)
            {
                MainAnimation.depth = 0;
                Camer_Player.depth = 0;
            }
            else
            {
                MainAnimation.depth = 3;
                Camer_Player.depth = 3;
            }
        }
        // Font size shrinks as the stamina value gets more digits: 1234 has four digits and gets
        // 25, and 123456 gets 16. Both 999 and a seven-digit value fall through to 30.
        int length = GameData.Instance.GetInt("TiLi", 0).ToString().Length;
        if (length == 4)
        {
            TiLiNumber.fontSize = 25;
        }
        else if (length == 5)
        {
            TiLiNumber.fontSize = 20;
        }
        else if (length == 6)
        {
            TiLiNumber.fontSize = 16;
        }
        else
        {
            TiLiNumber.fontSize = 30;
        }
        TiLiNumber.text = GameData.Instance.GetInt("TiLi", 0).ToString();
        ShowPlayerInfo();
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))      //键值 
        {
            // When OnExit returns "1", only a log line is written here. Any other value, including
            // null, opens the ExitGame dialog.
            string issucc = PayControl.Instance.OnExit();
            if (issucc == "1")
            {
                Debug.LogError("走安卓的退出....");
            }
            else
            {
                UIMount.Instance.MountDlg(DlgId.ExitGame);
            }    
        }
        // Every frame the runner model is kept visible and its Rigidbody velocity is zeroed, so it
        // stays in place while the menu is up.
        RunnerControl.Instance.runnerModel.SetActive(true);
        RunnerControl.Instance.velocityCompensation = false;
        RunnerControl.Instance.GetComponent<Rigidbody>().velocity = Vector3.zero;
        if (RoadMgr != null)
        {
            if (RoadMgr.transform.childCount != 0)
            {
                // Destroy takes effect only at the end of the frame, so childCount stays stable
                // during this loop and every road piece under RoadMgr is removed.
                for (int i = 0; i < RoadMgr.transform.childCount; i++)
                {
                    Destroy(RoadMgr.transform.GetChild(i).gameObject);
                }
            }
        }
        BackCamera.Instance.gameObject.SetActive(true);
    }
    #region 角色移动控制
    void UpdateInput()
    {

    }
    #endregion

    public override void OnHide()
    {
        mainRoleCamera.gameObject.SetActive(false);
        base.OnHide();
    }
    /// <summary>
    /// Waits three seconds and enables the Logo animator; LogoHide then disables it half a second
    /// later.
    /// </summary>
    IEnumerator LogoMove()
    {
        yield return new WaitForSeconds(3f);
        Logo.enabled = true;
        StartCoroutine(LogoHide());
    }
    IEnumerator LogoHide()
    {
        yield return new WaitForSeconds(0.5f);
        Logo.enabled = false;
    }
    #region 角色位置摆正 暂无
    public void ShowPlayerOnClick()
    {
    }
    /// <summary>
    /// Rebuilds ShowPlayerBtn in order of each child's PlayerInfo.Num, from 0 to 4. Children whose
    /// Num is outside that range are left out, and children with equal Nums keep hierarchy order.
    /// </summary>
    public void Paixu(List<Vector3> v3)
    {
        ShowPlayerBtn.Clear();
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < ShowBtn.transform.childCount; j++)
            {
                if (i == ShowBtn.transform.GetChild(j).transform.GetComponent<PlayerInfo>().Num)
                {
                    ShowPlayerBtn.Add(ShowBtn.transform.GetChild(j).gameObject);
                }
            }
        }
    }
    #endregion
    #region 控制显示角色的名字 价格
    /// <summary>
    /// Update calls this every frame, so the name label follows PlayerId as soon as a PlayerInfo
    /// button changes it.
    /// </summary>
    public void ShowPlayerInfo()
    {
        PlayerName.text = ConfigList.Instance.RoleConfig.GetInfo(PlayerId).Name;

    }
    #endregion

    #region 购买角色相关
    public void BuyPlayer()
    {
        // The purchase outcome is handled by SDKBuy, which is passed as the callback.
        PayControl.Instance.Pay("2", SDKBuy);
    }
    #endregion

    #region 换角色的颜色材质
    public void ChangeMaterials()
    {
        // The selected character gets CubeMan_01 and all others get Material_Bule. Models 0, 3 and
        // 4 carry that material in slot 0; the rest carry it in slot 1.
        for (int i = 0; i < materials.Count; i++)
        {
            if (PlayerId == i)
            {
                if (i == 0 || i == 3 || i == 4)
                {
                    // Renderer.materials returns a copy of the array, so the edited array must be
                    // assigned back before the change shows.
                    Material[] mats = materials[i].GetComponent<SkinnedMeshRenderer>().materials;//获取到所有子材质
                    mats[0] = CubeMan_01;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = mats;
                }
                else
                {
                    Material[] mats = materials[i].GetComponent<SkinnedMeshRenderer>().materials;//获取到所有子材质
                    mats[1] = CubeMan_01;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = mats;
                }
            }
            else
            {
                if (i == 0 || i == 3 || i == 4)
                {
                    Material[] mats = materials[i].GetComponent<SkinnedMeshRenderer>().materials;//获取到所有子材质
                    mats[0] = Material_Bule;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = mats;
                }
                else
                {
                    Material[] mats = materials[i].GetComponent<SkinnedMeshRenderer>().materials;//获取到所有子材质
                    mats[1] = Material_Bule;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = mats;
                }
            }
        }
    }
    #endregion
    #region 购买结果
    public void SDKBuy(bool success, string ssid, string pbid)
    {
        if (success)
        {
            Debug.LogError("购买成功......");
            // Sets ownership flags 1 to 5, which covers PlayerId 0 to 4 under the one-based check
            // in BtnHanderPlay.
            for (int i = 1; i < 6; i++)
            {
                GameData.Instance.SetBoolPlayer(i);
            }
            int count = GameData.Instance.GetInt("TiLi", 0);
            Debug.LogError("目前拥有的体力....." + count);
            // Adds a fixed 388 stamina, so a player holding 100 ends with 488.
            count += 388;
            GameData.Instance.SetInt("TiLi", count);
            // Once Bfdlb is 1, Net.GiftNodeInfo drops pack "2" from later offers.
            GameData.Instance.SetInt("Bfdlb", 1);
            UIMount.Instance.MountDlg(DlgId.Tishi);
            ShopItemInfo info = ConfigList.Instance.ShopItemConfig.GetInfo(5);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.info.text = info.ItemName;
            }
            GameData.Instance.Save();
        }
        else
        {
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "提示";
                Tishi.Instance.info.text = "购买失败!";
            }
            Debug.LogError("购买失败......");
        }

    }
    #endregion



}
