/*
 * Runs a level's countdown and on-screen steering buttons. OnShow sets the start time from the
 * level's CollectNum and hooks RewardEnd into GameControl.rewardEndFunc; Update shows the time,
 * counts it down once the snake has finished readying, and asks GameControl to end the reward when
 * it reaches zero. RewardEnd then opens ResultWindow with the param that OnShow received.
 */
using UnityEngine;
using UnityEngine.UI;
public class RewardWindow : UIWindow
{
    private System.Object mParam;
    [SerializeField]
    private Text timeLabel;
    //当前剩余时间
    [HideInInspector]
    public float curTime;
    //UI显示完成后的回调
    public override void OnShow(object param = null)
    {
        mParam = param;
        // Subscribed here and removed in OnHide, so showing the window again does not add a second
        // handler.
        GameControl.Instance.rewardEndFunc += RewardEnd;
 
        //下面的数字表示当前初始给予的时间
        curTime = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1).CollectNum * 5 +10;

        

        base.OnShow(param);
    }
    public override void OnHide()
    {
        GameControl.Instance.rewardEndFunc -= RewardEnd;
        base.OnHide();
    }

    public void Update()
    {
        
        int min = (int)(curTime / 60);
        timeLabel.text = string.Format(LocalizationText.GetText("TimeFormat"),min, (curTime - min * 60).ToString("00.000"));
 
        // GameControl.RewardEnd is called on every frame while the time is at or below zero, until
        // something hides this window.
        if (curTime <= 0)
        {
            //时间计算完了,计算当前关卡的结果
            GameControl.Instance.RewardEnd();
        }
        if (SnakeHead.Instance && !SnakeHead.Instance.isReadying)//准备完成，开始计数
        {
            curTime -= Time.deltaTime;
        }
    }

 
	//移动到上面
    public void MoveUp()
    {
        // Both moves keep x at +1 and set z to +1 or -1, giving a diagonal heading up or down.
        SnakeHead.Instance.MoveDir = new Vector3(1, 0, 1);   
    }
    //移动到下面
    public void MoveDown()
    {
        SnakeHead.Instance.MoveDir = new Vector3(1, 0, -1);
    }
    /// <summary>
    /// 游戏时间计算完毕结果
    /// </summary>
    public void RewardEnd()
    {
        Debug.LogError("结算...");
        // mParam is the param from OnShow; ResultWindow.OnShow casts it to GameWindow.
        UIMount.Instance.MountWindow(WindowId.ResultWindow, mParam);
        UIMount.Instance.MainSound.SetActive(true);
    }
}
