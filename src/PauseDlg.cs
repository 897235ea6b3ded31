/*
 * Pause dialog. Showing it requests the pause ad, stops the running sound, and fills in collection
 * progress and elapsed time from the GameWindow passed in. Hiding it clears GameControl.Pause, so
 * both resume and return-home end the pause.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PauseDlg : UIDlg
{
    [SerializeField]
    private List<Text> advanceRates;

    [SerializeField]
    private Text curTime;
    void OnEnable()
    {
        PayControl.Instance.ShowAD(4);
    }
    public override void OnShow(object param = null)
    {

        AdvertMgr.showAdvertisement(ADtype.Pause);
        Debug.Log("akls-------PauseDlg---OnShow------Pause");
        SoundManager.Instance.StopAudio(AudioId.RunAudio);

        TaskConfig.TaskInfo[] taskInfoList =
        {
            new TaskConfig.TaskInfo(),
            new TaskConfig.TaskInfo()
        };
        // param must be the GameWindow; anything else makes gameWindow null, and the next line
        // then throws.
        GameWindow gameWindow = param as GameWindow;
        InitAdvanceRates(taskInfoList, gameWindow.eatPropCount, RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
        // The "00.00" format pads to two integer digits and rounds to two decimals, so 7.456
        // becomes "07.46".
        InitTime(gameWindow.curTime.ToString("00.00"));
        base.OnShow(null);
    }
    
    public override void OnHide()
    {
        base.OnHide();
        GameControl.Instance.Pause = false;
    }
    
    #region 按钮点击事件 --继续游戏
    public void BtnHanderResume()
    {
        // The run sound is restarted, looping, only when the runner is in RunState.
        if (RunnerControl.Instance.SM.CurrentState is RunState)
        {
            SoundManager.Instance.PlayAudio(AudioId.RunAudio, true);
        }
        OnHide();
    }
    #endregion
    #region 按钮点击事件 --回主界面
    public void BtnHandlerReturnHome()
    {
        // OnHide runs last, after the main window is mounted and RunnerControl.myMainWindow has
        // been called.
        UIMount.Instance.MountWindow(WindowId.MainWindow, null);
        UIMount.Instance.MainSound.SetActive(true);
        if (RunnerControl.Instance != null)
        {
            RunnerControl.Instance.myMainWindow();
        }
        OnHide();
    }
    #endregion
    private void InitAdvanceRates(TaskConfig.TaskInfo[] infos, int curCollectNum, int targetCollectNum)
    {
        advanceRates[0].text = string.Format(LocalizationText.GetText("Task0"), curCollectNum, targetCollectNum);
    }
    private void InitTime(string timeStr)
    {
        curTime.text = timeStr;
    }
}
