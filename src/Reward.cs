/*
 * Runs a timed energy ("TiLi") reward dialog. Info loads a TimeRewardConfig entry, resumes from a
 * second count saved in PlayerPrefs and starts a clock needle; Update counts whole unscaled
 * seconds and, when the duration is reached, grants the energy, raises the daily counter and shows
 * a Tishi message. MainWindow saves the progress or clears it when leaving, Buy1/Buy2 go through
 * PayControl with SDKBuy as the callback, and BtnMovie allows a limited number of movie ads per
 * calendar day.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI;
public class Reward : UIDlg {
    /// <summary>
    /// Set in Awake; SelectWindow calls Info on it right after mounting this dialog.
    /// </summary>
    public static Reward Instance;
    public GameObject TimeTiao;
    public Text TiLiHave;
    public Text TimeNum;
    public Text TiLiNum;
    public List<Text> TimeRight;
    /// <summary>
    /// Length of the reward timer in seconds; set to 0 once the reward fires, which also stops the
    /// needle turning.
    /// </summary>
    private float Time1;
    private int TiLiNum2;
    /// <summary>
    /// Second collects fractional unscaled time, and Second2 counts the whole seconds that have
    /// passed since Info.
    /// </summary>
    private double Second = 0;
    private int Second2 = 0;
    public bool zhuan = false;
    private bool reward = false;
    /// <summary>
    /// NowSecond is the total elapsed time including the resumed part (NowSecond2), and it is what
    /// MainWindow saves.
    /// </summary>
    public int NowSecond;
    public int NowSecond2 = 0;
    private float JiaoDu = 0;
    public Image Back;
    public Sprite Img1;
    public Sprite Img2;
    public bool MainComing = false;
    private int Index = 1;
    private int PayCode = 2;

    const string KEY_BEFORTIME = "KEY_BEFORTIME";
    const string KEY_MOVIETIME = "KEY_MOVIETIME";
    const string KEY_FIRSTENTER = "KEY_FIRSTENTER";
    /// <summary>
    /// Ads remaining today; ReturnTime refills it to 3 when the date changes, and BtnMovie takes
    /// one per ad.
    /// </summary>
    private static int movieTime = 0;

    #region Enable, Disable, Start, Awake
    void Awake() {
        Instance = this;
    }

    void OnEnable()
    {
        //初始化滴答启动按钮
        UIMount.Instance.RunRewardTime = false;
        UIMount.Instance.HaveData = false;
        int TiLi = GameData.Instance.GetInt("TiLi", 0);
        TiLiHave.text = TiLi.ToString();
        
        // Img1 is shown when energy is available and Img2 when it is not; from the main screen the
        // background is left as it is.
        if (!MainComing)
        {
            if (TiLi > 0)
            {
                Debug.LogError("换图标2...");
                Back.sprite = Img1;
            }
            else
            {
                Back.sprite = Img2;
            }
        } else
        {
           
        }

    }

   

    void Start() {

    }

    #endregion


    #region Update
    void Update() {
        // Counting stops while timeScale is 0, for example during a Buy1/Buy2 purchase, even
        // though unscaled time is used.
        if (zhuan && Time.timeScale != 0)
        {
            Second += Time.unscaledDeltaTime;
            if (Second >= 1)
            {
                Second2 += 1;
                NowSecond = Second2 + NowSecond2;
                Second -= 1;
                // The reward fires after Time1 - NowSecond2 more seconds; with Time1 = 60 and 15
                // seconds resumed, it fires at Second2 = 45.
                if (Second2 == Time1 - NowSecond2)
                {
                    reward = true;
                    Time1 = 0;
                    zhuan = false;
                }
            }
        }
        if (Time1 != 0)
        {
            // The needle turns 360/Time1 degrees per scaled second, a full turn over the timer; it
            // uses scaled time, unlike the counter.
            TimeTiao.transform.Rotate(0, 0, -(360 / Time1) * Time.deltaTime, Space.Self);
        }

        if (reward)
        {
            // "DayTimeNum" counts rewards granted; SelectWindow stops offering this dialog once it
            // passes 5, and it also selects the next config entry.
            int dayTimeNum = PlayerPrefs.GetInt("DayTimeNum", 0);
            dayTimeNum++;
            PlayerPrefs.SetInt("DayTimeNum", dayTimeNum);
            // Saved progress is reset, so the next timer starts from zero.
            PlayerPrefs.SetInt("NowSecond", 0);
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";
                Tishi.Instance.info.text = TiLiNum2 + "能量";

            }
            int TiLi = GameData.Instance.GetInt("TiLi", 0);
            TiLi += TiLiNum2;
            GameData.Instance.SetInt("TiLi", TiLi);

            GameData.Instance.Save();

            if (GameWindow.Instance != null)
            {
                GameWindow.Instance.TiLiNumber.text = TiLi.ToString();
            }
            TiLiHave.text = TiLi.ToString();
            reward = false;
            PlayerPrefs.Save();
            
            if (!MainComing)
            {
                if (TiLi > 0)
                {
                    Debug.LogError("换图标2...");
                    Back.sprite = Img1;
                }
                else
                {
                    Back.sprite = Img2;
                }
            }
            else
            {

            }

        }

    }

    

    #endregion

    public void MainWindow()
    {
        int TiLi = GameData.Instance.GetInt("TiLi", 0);
        if (TiLi > 0)
        {
            // With energy the saved needle angle and progress are cleared; without energy the
            // current progress is saved so Info can resume it later.
            PlayerPrefs.SetFloat("JiaoDu", 0);
            PlayerPrefs.SetInt("NowSecond", 0);
            if (!MainComing)
            {
                RunnerControl.Instance.ReStart();
            }
            else
            {
                OnHide();
            }

        }
        else
        {
            UIMount.Instance.RunRewardTime = true;
            UIMount.Instance.HaveData = true;
            // Stores NowSecond, the total seconds so far, which Info reads back as its NowSecond2
            // starting point.
            PlayerPrefs.SetInt("NowSecond", NowSecond);
            if (!MainComing)
            {
                UIMount.Instance.MountWindow(WindowId.MainWindow);
                RunnerControl.Instance.myMainWindow();
            }
            else
            {
                OnHide();
            }
       
        }
       
        // PlayerPrefs is flushed before hiding, so the saved seconds outlast the session.
        PlayerPrefs.Save();
        OnHide();
    }
    public void Info(int id, bool mMainComing)
    {
        TimeRewardInfo PhysicalInfo = ConfigList.Instance.TimeRewardConfig.GetInfo(id);
        TimeNum.text = PhysicalInfo.Time.ToString();
        TiLiNum.text = PhysicalInfo.Number.ToString();
        // Time1 is used as a divisor for the angle, the needle speed and the quarter marks, so the
        // config time has to be non-zero.
        Time1 = PhysicalInfo.Time;
        TiLiNum2 = PhysicalInfo.Number;
        MainComing = mMainComing;
        NowSecond2 = PlayerPrefs.GetInt("NowSecond", 0);
        NowSecond = NowSecond2;
        // The needle starts at the resumed position: with Time1 = 60 and 15 seconds resumed, it is
        // 90 degrees, applied as -90 on z.
        JiaoDu = 360f / Time1 * NowSecond2;
        Debug.LogError("初始角度.." + JiaoDu);
        TimeTiao.transform.localEulerAngles = new Vector3(0, 0, -JiaoDu);
        Second = 0;
        Second2 = 0;
        zhuan = true;
        // The labels mark equal steps of the duration; with four labels and Time1 = 60 they read
        // 0, 15, 30 and 45.
        float quarterTime = Time1 / 4;
        for (int a = 0; a < TimeRight.Count; a++)
        {
            TimeRight[a].text = (a * quarterTime).ToString();
        }
    }
    public void Buy1()
    {

        // Pausing time also stops the Update countdown during the purchase.
        Time.timeScale = 0;
        // PayCode is kept in a field because SDKBuy uses it later to look up the purchased
        // ShopItemInfo.
        PayCode = 2;
        PayControl.Instance.Pay(PayCode.ToString(), SDKBuy);
    }
    public void Buy2()
    {
        Time.timeScale = 0;
        PayCode = 4;
        PayControl.Instance.Pay(PayCode.ToString(), SDKBuy);

    }

    private void ReturnTime()
    {
        string beforeTime = PlayerPrefs.GetString(KEY_BEFORTIME);
        // "{0:d}" is the short date of local time, so this comparison detects a new calendar day.
        string currentTime = string.Format("{0:d}", System.DateTime.Now);
        Debug.LogError("beforeTime:" + beforeTime + ":::::currentTime:" + currentTime);
        if (currentTime != beforeTime)
        {
            // A new day refills the ad allowance to 3 and stores the new date.
            movieTime = 3;

            PlayerPrefs.SetString(KEY_BEFORTIME, currentTime);
            PlayerPrefs.SetInt(KEY_MOVIETIME, movieTime);
        }
        else
        {
            Debug.LogError("dsadas");
        }
    }
    public void BtnMovie()
    {
        ReturnTime();
        movieTime = PlayerPrefs.GetInt(KEY_MOVIETIME);
        Debug.LogError("movieTime " + movieTime);
        movieTime-=1;
        // The count goes down first, so with 3 stored, ads play at 2, 1 and 0, and the fourth
        // press on the same day does nothing.
        if(movieTime<0)
            return;
        AdvertMgr.showAdvertisement(ADtype.Movie);
        PlayerPrefs.SetInt(KEY_MOVIETIME, movieTime);
    }
    private void SDKBuy(bool success, string ssid, string pbid)
    {
        if (success)
        {
            // PayCode still holds the value set by Buy1 or Buy2, which selects the shop entry to
            // grant.
            ShopItemInfo ShopInfo = ConfigList.Instance.ShopItemConfig.GetInfo(PayCode);
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";
                Tishi.Instance.info.text = ShopInfo.ItemName;
            }
            int TiLi = GameData.Instance.GetInt("TiLi", 0);
            // The shop entry's Number is added to energy and saved through GameData.
            TiLi += ShopInfo.Number;
            GameData.Instance.SetInt("TiLi", TiLi);
            GameWindow.Instance.TiLiNumber.text = TiLi.ToString();
            TiLiHave.text = TiLi.ToString();
            GameData.Instance.Save();
            if (!MainComing)
            {
                if (TiLi > 0)
                {
                    Debug.LogError("换图标1...");
                    Back.sprite = Img1;
                }
                else
                {
                    Back.sprite = Img2;
                }
            } else
            {

            }
            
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
}
