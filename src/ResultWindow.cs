/*
 * Builds the end-of-level result screen. OnShow takes the GameWindow that just finished, reads the
 * level's LevelInfo and fills in the time, the conditions, the star display and the best-record
 * display. When the star count beats the stored best for the level, it grants energy ("TiLi") and
 * stores both the new best and the number of times the reward was given in PlayerPrefs. The
 * buttons then either move to level selection or restart, depending on the remaining energy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ResultWindow : UIWindow
{ 
    #region 组件 & 变量
    
    [SerializeField]
    private Text levelName;
    //检查玩家最新的纪录
    [SerializeField]
    private GameObject newRecordObj;
    //新纪录界面的时间
    [SerializeField]
    private ScoreItem newRecordInfo;
    //当前的分数的时间
    [SerializeField]
    private ScoreItem curScoreInfo;
    [SerializeField]
    private Text taskLabel;
    [SerializeField]
    private Text passCondition;
    [SerializeField]
    private Text passTime;
    /// <summary>
    /// Panel shown only when this run grants energy; InitCurLevelInfo hides it first and then turns
    /// it on if a reward is given.
    /// </summary>
    public GameObject Reward;
    public Text RewardNum;
    /// <summary>
    /// StarsObj and NengLiang are indexed in parallel, one entry per star count; only the entry at
    /// index starCount - 1 is shown.
    /// </summary>
    public List<GameObject> StarsObj;
    public List<GameObject> NengLiang;
    /// <summary>
    /// 分数条目
    /// </summary>
    [System.Serializable]
    public class ScoreItem
    {
        /// <summary>
        /// 时间显示
        /// </summary>
        public Text time;
        /// <summary>
        /// 星星显示
        /// </summary>
        public StarItem[] stars;
        /// <summary>
        /// 根据分数显示星星
        /// </summary>
        public void SetScoreInfo(float _time,int _starNum)
        {
            int min =(int) (_time / 60);
            time.text = string.Format(LocalizationText.GetText("TimeFormat"), min, (_time - min * 60).ToString("00.000"));
            for(int a=0;a<stars.Length;a++)
            {
                // Stars at an index below _starNum show their top object and the rest show their
                // bottom object, so a value of 0 turns every star off.
                stars[a].show = a < _starNum;
            }
        }
    }
    /// <summary>
    /// 星星项
    /// </summary>
    [System.Serializable]
    public class StarItem
    {
        public GameObject top;
        public GameObject bottom;
        /// <summary>
        /// 显示隐藏操作
        /// </summary>
        public bool show
        {
            set
            {
                if (value)
                {
                    top.SetActive(true);
                    bottom.SetActive(false);
                }
                else
                {
                    top.SetActive(false);
                    bottom.SetActive(true);
                }
            }
        }
    }
	public override void OnShow(object param)
    {
        AdvertMgr.showAdvertisement(ADtype.GameOver);
        SoundManager.Instance.StopAudio(AudioId.RunAudio);
        // The param has to be the GameWindow of the finished run; RewardWindow passes it through
        // when it mounts this window.
        GameWindow window = param as GameWindow;
        InitCurLevelInfo(window);
        // Base OnShow runs after the fields are filled, so the window is never shown with stale
        // data.
        base.OnShow(null);
    }
    public void BtnHanderPlay()
    {
        // Stores the level after the current one as "CurLevel", which SelectWindow reads to choose
        // its starting page.
        GameData.Instance.SetInt("CurLevel", RoadMgr.Instance.curLevel +1);
        UIMount.Instance.MountWindow(WindowId.SelectWindow,null);
    }
    #endregion
    /// <summary>
    /// 初始化,玩家某一关的成绩
    /// </summary>
    public void InitCurLevelInfo(GameWindow window)
    {
        //重新读关卡数据
        Reward.SetActive(false);
        newRecordObj.SetActive(false);
        // Level config IDs are one-based while curLevel is passed with +1, so this lookup matches
        // the level just played.
        LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1);
        int curStarNum = info.Star;
        
        //刷新纪录
        bool isNewRecord = false;
        // A new record means this run's Time is strictly below the stored ShortestTime; an equal
        // time does not count.
        if (info.Time < info.ShortestTime)
        {
            isNewRecord = true;
        }
        if (isNewRecord)
        {
            //显示新纪录
            newRecordObj.SetActive(true);
        }
        passCondition.text = string.Format(LocalizationText.GetText("PassCondition"), RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
        int min =(int) (info.PassTime / 60);
        passTime.text =  string.Format(LocalizationText.GetText("PassTime"), string.Format(LocalizationText.GetText("TimeFormat"), min, (info.PassTime-min*60).ToString("00.000")));
        taskLabel.text = string.Format(LocalizationText.GetText("Task0"), window.eatPropCount, RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
        // The shown level number is Index - 1, the same offset used in the PlayerPrefs keys below.
        levelName.text = string.Format(LocalizationText.GetText("LevelName"),info.Index - 1,  info.Name);
        newRecordInfo.SetScoreInfo(info.ShortestTime, info.Star);

        Debug.LogError("星星个数..." + curStarNum);
        for (int a = 0; a < StarsObj.Count; a++)
        {
            // NengLiang is indexed with the StarsObj loop counter, so it needs at least as many
            // entries as StarsObj.
            NengLiang[a].SetActive(false);
            if (curStarNum-1 == a)
            {
                StarsObj[a].SetActive(true);
            }
            else
            {
                StarsObj[a].SetActive(false);

            }
        }
        string starKey = "mLeveName" + (info.Index - 1);
        // The reward path runs only when this run's stars beat the best stored under
        // "mLeveName"+level, so replaying at the same star count gives nothing.
        if (curStarNum > PlayerPrefs.GetInt(starKey, 0))
        {
            PlayerPrefs.SetInt(starKey, curStarNum);
            string rewardKey = "RewardTiLiLeve_" + (info.Index - 1);
            // The reward is allowed while the stored count is 3 or less, which lets it be granted
            // for counts 0 through 3.
            if (PlayerPrefs.GetInt(rewardKey,0) <= 3)
            {
                Reward.SetActive(true);
                int rewardTiLi = 1;

                // The energy reward equals the star count for 1 to 3 stars, and any other count
                // keeps the default of 1.
                if (curStarNum == 1)
                {
                    rewardTiLi = 1;
                }
                if (curStarNum == 2)
                {
                    rewardTiLi = 2;
                }
                if (curStarNum == 3)
                {
                    rewardTiLi = 3;
                }
                for (int a = 0; a < NengLiang.Count; a++)
                {
                    if (curStarNum - 1 == a)
                    {
                        NengLiang[a].SetActive(true);
                    }
                    else
                    {
                        NengLiang[a].SetActive(false);
                    }
                }


                RewardNum.text = rewardTiLi.ToString(); 
                int TiLi = GameData.Instance.GetInt("TiLi", 0);
                TiLi += rewardTiLi;
                GameData.Instance.SetInt("TiLi", TiLi);
                // Energy goes through GameData and is saved at once, while the reward count below
                // goes to PlayerPrefs.
                GameData.Instance.Save();
                int rewardCount = PlayerPrefs.GetInt(rewardKey, 0);
                rewardCount++;
                PlayerPrefs.SetInt(rewardKey, rewardCount);
                Debug.LogError("已经奖励的次数2..." + rewardCount);


            }
          
      
        }
     

        curScoreInfo.SetScoreInfo(info.Time, curStarNum);
    }
    public void AgainGame()
    {
        // With energy left the level restarts straight away; with none the player goes to level
        // selection through BtnHanderPlay.
        int TiLi = GameData.Instance.GetInt("TiLi", 0);
        if (TiLi > 0)
        {
            Debug.LogError("重新开始.....");
            GameControl.Instance.PlayGame();
        }
        else
        {
            BtnHanderPlay();
        }
     

    }
}
