using System;
using UnityEngine;

/// <summary>
/// 游戏流程: 开始, 结束, 奖励
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameControl Instance;
    public GameWindow gameWindow;
    public bool isPlaying;
    //死亡后重新开始
    public Action reStart;
    //奖励结束
    public Action rewardEndFunc;
    private bool pause;

    public bool Pause
    {
        get
        {
            return pause;
        }
        set
        {
            pause = value;
            Time.timeScale = pause ? 0 : 1;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UIMount.Instance.MountWindow(WindowId.MainWindow);
    }

    /// <summary>
    /// 开始游戏, 消耗一点能量
    /// </summary>
    public void PlayGame()
    {
        GameData.Instance.SetInt("TiLi", GameData.Instance.GetInt("TiLi", 0) - 1);
        GameData.Instance.Save();
        UIMount.Instance.MountWindow(WindowId.GameWindow);
        UIMount.Instance.MainSound.SetActive(false);
        RunnerControl.Instance.ReStart2();
    }

    /// <summary>
    /// 每次开始和重新开始
    /// </summary>
    public void LevelStart()
    {
        RoadMgr.Instance.LayRoad();
        LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1);
        info.Time = 0;
        info.Star = 0;
        info.CollectNum = 0;
        info.collectColors.Clear();
        isPlaying = true;
        Time.timeScale = 1;
        CameraFollow.Instance.ChangeMode(CameraMode.Normal);
        Debug.Log("LevelStart " + RoadMgr.Instance.curLevel);
    }

    /// <summary>
    /// 到达终点门
    /// </summary>
    public void LevelEnd()
    {
        isPlaying = false;
        LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1);
        Road road = RoadMgr.Instance.curRoad.GetComponent<Road>();
        info.Time = gameWindow.curTime;
        info.Star = 1;
        if (info.CollectNum >= road.CollectCount)
        {
            info.Star++;
        }
        if (info.Time <= info.PassTime)
        {
            info.Star++;
        }
        info.Pass = true;
        Debug.Log("LevelEnd time " + info.Time + " star " + info.Star);
        CameraFollow.Instance.ChangeMode(CameraMode.Result);
        RunnerControl.Instance.RunnerTranslateSnake(() =>
        {
            Action onClose = () =>
            {
                UIMount.Instance.MountWindow(WindowId.RewardWindow, gameWindow);
                road.snakeHead.SetActive(true);
            };
            UIMount.Instance.MountDlg(DlgId.ResultTimeDlg, onClose);
        });
    }

    /// <summary>
    /// 奖励时间结束
    /// </summary>
    public void RewardEnd()
    {
        SnakeHead.Instance.isRewardEnd = true;
        rewardEndFunc();
        //结算界面比较过后再记录最短时间
        LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1);
        info.ShortestTime = Math.Min(info.ShortestTime, info.Time);
    }
}
