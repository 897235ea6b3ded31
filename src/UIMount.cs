/*
 * Persistent mount point for windows, dialogs, sounds and shop icons, reached through the static
 * Instance. Awake builds the icon lookup, grants a one-time starting TiLi of 20 and resets the
 * daily reward counters when the date changes. Update mutes or unmutes two audio sources and runs
 * a timed reward. Once HaveData is set, VisitData loads the day's reward row. The countdown ticks
 * while the TiLi count read at that point is zero or less. On completion it adds TiLiNum2 to TiLi
 * and shows the Tishi dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

/// <summary>
/// UI挂载点
/// </summary>
public class UIMount : MonoBehaviour 
{
    public static UIMount Instance;
    [SerializeField]
    public List<UIWindow> windows;

    [SerializeField]
    public List<UIDlg> dlgs;

    [SerializeField]
    public GameObject MainSound;

    [Header("商店Item图标")]
    [SerializeField]
    public List<Sprite> L_ShopItemIcom;

    public AudioSource MainSound_AS;
    public AudioSource GameWindow_AS;
    public AudioSource UI_AS;

    public Dictionary<string,Sprite> D_ShopItemIcom = new Dictionary<string, Sprite>();

    [SerializeField]
    public bool mainlogo = true;

    public string DianXin = "0";

    public bool RunRewardTime = false;

    public bool HaveData = false;

    private int Num = 0;

    int TimeNum = 1;

    float Time1;

    private int TiLiNum2;

    double Second = 0;

    bool reward = false;

    int Second2 = 0;

    public int NowSecond2 = 0;

    private UIWindow curWindow;

    void Awake()
    {
        Instance = this;
        D_ShopItemIcom.Clear();
        for (int i = 0; i < L_ShopItemIcom.Count; i++)
        {
            // Keyed by sprite name; a later sprite with the same name replaces an earlier one.
            D_ShopItemIcom[L_ShopItemIcom[i].name] = L_ShopItemIcom[i];
        }

        GameData.Instance.SetBoolPlayer(3);


        // The StartTiLi preference makes the grant happen once; it sets TiLi to 20 rather than
        // adding to it.
        if(PlayerPrefs.GetInt("StartTiLi", 0) == 0)
        {
            Debug.LogError("没有送过....");
            GameData.Instance.SetInt("TiLi", 20);
            PlayerPrefs.SetInt("StartTiLi", 1);
            GameData.Instance.Save();
            PlayerPrefs.Save();
        }
        else
        {
            Debug.LogError("已经送过了....");
        }

        TimeInFo();

    }
	
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);

        DianXin = PayControl.Instance.DianXin();

        Debug.LogError("是否是电信..." + DianXin);

        Invoke("hua", 4f);
    }

    void InitTalkingData()
    {
        Debug.LogError("Unity SDK  init begin.... ");
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "TalkingData");
        Debug.LogError("Unity SDK  init completed... ");
        TDGAAccount myAccount = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
        myAccount.SetAccountType(AccountType.REGISTERED);
    }

    private void hua()
    {
        HuwaweiSupplement.Huawei();
    }

    public void MountWindow(WindowId id, object param = null)
    {
        // Asking for the window already shown does nothing, and an unknown id hides the current
        // window and leaves none current.
        if (curWindow != null)
        {
            if (curWindow.id == id)
                return;

            curWindow.OnHide();
        }
        
        curWindow = windows.Find(item=> item.id == id);
        if (curWindow != null)
        {
            curWindow.OnShow(param);
        }
    }

    /// <summary>
    /// 对话框
    /// </summary>
    public void MountDlg(DlgId id, object param = null)
    {
        // Dialogs are not tracked, so several can be open at once; an unknown id is ignored.
        if (dlgs == null)
            return;

        UIDlg dlg = dlgs.Find(item => item.id == id);
        if(dlg != null)
            dlg.OnShow(param);
    }
    
    void Update()
    {
        // A MusicSet of 1 disables the main and game sources on every frame; UI_AS is left alone.
        if (PlayerPrefs.GetInt("MusicSet", 0) == 1)
        {
            MainSound_AS.enabled = false;
            GameWindow_AS.enabled = false;
        }
        else
        {
            MainSound_AS.enabled = true;
            GameWindow_AS.enabled = true;
        }

        if (RunRewardTime)
        {
            VisitData();

            // Num is only refreshed by VisitData, so the countdown keeps running even if TiLi
            // rises meanwhile.
            if (Num <= 0)
            {
                // A TimeNum above 5 stops the countdown, which, with the daily reset to 1, allows
                // five rewards per day.
                if (TimeNum <= 5)
                {
                    // Unscaled time keeps counting while timeScale is 0. Leftover fractions carry
                    // into the next second, and the running total is saved so that a restart
                    // resumes from NowSecond.
                    Second += Time.unscaledDeltaTime;

                    if (Second >= 1)
                    {
                        Second2++;
                        Second -= 1;
                        PlayerPrefs.SetInt("NowSecond", Second2 + NowSecond2);
                        PlayerPrefs.Save();

                        // Time1 is the full wait and NowSecond2 the part already done; for
                        // example, Time1 60 resumed at 45 completes after 15 more seconds.
                        if (Second2 == Time1 - NowSecond2)
                        {
                            reward = true;


                            // Clearing these stops the countdown until HaveData is set again.
                            Time1 = 0;
                            RunRewardTime = false;
                            HaveData = false;
                            Second2 = 0;
                            NowSecond2 = 0;

                        }
                    }
                }

               
            }

        }

        if(reward == true)
        {
            Debug.LogError("已经次数..." + TimeNum);
            // TimeNum moves to the next reward row, and NowSecond restarts at 0 for it.
            TimeNum++;

            PlayerPrefs.SetInt("DayTimeNum", TimeNum);
            PlayerPrefs.SetFloat("JiaoDu", 0);
            PlayerPrefs.SetInt("NowSecond", 0);

            Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";
                Tishi.Instance.info.text = TiLiNum2 + "能量";
            }
            int TiLi = GameData.Instance.GetInt("TiLi", 0);
            TiLi = TiLi + TiLiNum2;
            GameData.Instance.SetInt("TiLi", TiLi);
            GameData.Instance.Save();

            if (GameWindow.Instance != null)
            {
                GameWindow.Instance.TiLiNumber.text = TiLi.ToString();
            }

            reward = false;

            PlayerPrefs.Save();
        }
    }

    private void TimeInFo()
    {
        int TodayYear = System.DateTime.Now.Year;
        int TodayMonth = System.DateTime.Now.Month;
        int TodayDay = System.DateTime.Now.Day;
        string today = TodayYear.ToString() + TodayMonth.ToString() + TodayDay.ToString();

        if (GameData.Instance.GetTime == today)
        {
            Debug.LogError("同一天......");
        }
        else
        {
            Debug.LogError("不同一天......");

            // A new day stores the date key and restarts the reward sequence at row 1 with no
            // elapsed seconds.
            GameData.Instance.SaveTime(today);

            PlayerPrefs.SetInt("DayTimeNum", 1);
            PlayerPrefs.SetFloat("JiaoDu", 0);
            PlayerPrefs.SetInt("NowSecond", 0);

            GameData.Instance.Save();
            PlayerPrefs.Save();
        }
    }

    private void VisitData()
    {
        // Loads once per HaveData request and clears the flag, so the values stay fixed while the
        // countdown runs.
        if (HaveData == true)
        {
            Second2 = 0;
            Num = GameData.Instance.GetInt("TiLi", 0);

            TimeNum = PlayerPrefs.GetInt("DayTimeNum", 0);

            NowSecond2 = PlayerPrefs.GetInt("NowSecond", 0);


            TimeRewardInfo Info = ConfigList.Instance.TimeRewardConfig.GetInfo(TimeNum);

            Time1 = Info.Time;

            TiLiNum2 = Info.Number;

            HaveData = false;

        }
    }

}
