/*
 * Declares the game's shared identifiers: camera modes, window and dialog ids, audio ids, block
 * colours, prop types, road clip and road kinds, gift nodes, plus IConfig for objects filled from
 * table rows. None of the enums set explicit values, so members number from zero in declaration
 * order, and inserting one shifts every later value.
 */
#region 表示层
/// <summary>
/// Normal is 0, so it is the default value of any CameraMode field.
/// </summary>
public enum CameraMode
{
   Normal,
   Pursue,
   Result,
}
#endregion

#region 窗口id

/// <summary>
///窗口Id
/// </summary>
public enum WindowId
{
    /// <summary>
    /// 主界面窗口
    /// </summary>
    MainWindow,
    /// <summary>
    /// 游戏窗口
    /// </summary>
    GameWindow,
    /// <summary>
    /// 结算窗口
    /// </summary>
    ResultWindow,
    /// <summary>
    /// 选择界面窗口
    /// </summary>
    SelectWindow,
    /// <summary>
    /// 奖励界面
    /// </summary>
    RewardWindow,

}

#endregion

#region 对话框Dlg

/// <summary>
/// Tishi sits between ShopDlg and ExitGame, so it holds 6 and ExitGame holds 7.
/// </summary>
public enum DlgId
{
    PauseDlg,
    SetDlg,
    ExitDlg,
    RankDlg,
    ResultTimeDlg,
    ShopDlg,
    Tishi,
    /// <summary>
    /// 退出
    /// </summary>
    ExitGame,
    /// <summary>
    /// 奖励
    /// </summary>
    Reward,
    /// <summary>
    /// 礼包
    /// </summary>
    GiftBag,
}

#endregion

#region 声音

/// <summary>
/// 音频Id
/// </summary>
public enum AudioId
{
    /// <summary>
    /// 跳跃音效
    /// </summary>
    JumpAudio,
    /// <summary>
    /// 收集音效
    /// </summary>
    CollectAudio,
    /// <summary>
    /// 掉落音效
    /// </summary>
    FallGroundAudio,
    /// <summary>
    /// 跑步音效
    /// </summary>
    RunAudio,
    /// <summary>
    /// 死亡音效
    /// </summary>
    DieAudio,
    /// <summary>
    /// 吃金币音效
    /// </summary>
    EatCoin,
}

#endregion

#region 方块颜色

/// <summary>
/// 方块颜色
/// </summary>
public enum ItemColor
{
    /// <summary>
    /// Blue is 0, Red 1 and Black 2.
    /// </summary>
    Blue,
    Red,
    Black,
}

/// <summary>
/// 道具类型
/// </summary>
public enum PropType
{
    /// <summary>
    /// 吃
    /// </summary>
    Eat,
    /// <summary>
    /// 改变
    /// </summary>
    ChangeColor,
    /// <summary>
    /// 扇子
    /// </summary>
    Fanner,
    /// <summary>
    /// 门
    /// </summary>
    Door,
}

#endregion

#region 关卡显示类型

/// <summary>
/// 关卡显示类型
/// </summary>
public enum RoadClipType
{
    /// <summary>
    /// 上下移动
    /// </summary>
    UpDownMove,
    /// <summary>
    /// 前后移动
    /// </summary>
    FowardBackMove,
    /// <summary>
    /// 旋转
    /// </summary>
    Rotate,
}

/// <summary>
/// Roadtype
/// </summary>
public enum RoadType
{
    /// <summary>
    /// 正常
    /// </summary>
    Normal,
    /// <summary>
    /// 关卡死亡终点
    /// </summary>
    Die,
}

#endregion

public interface IConfig
{
    /// <summary>
    /// Receives a table as a list of rows, each row a list of string cells.
    /// </summary>
    void resetData(System.Collections.Generic.List<System.Collections.Generic.List<string>> data);
}

#region 礼包类型

/// <summary>
/// GiftNode_Main is 0 and mGiftNode_Exit is 3.
/// </summary>
public enum GiftNode
{
    /// <summary>
    /// 主界面礼包
    /// </summary>
    GiftNode_Main,

    /// <summary>
    /// 索取体力礼包
    /// </summary>
    GiftNode_LackEnergy,

    /// <summary>
    /// 游戏中因为体力不足礼包
    /// </summary>
    mGiftNode_GameTiLiNo,

    /// <summary>
    /// 退出礼包
    /// </summary>
    mGiftNode_Exit
}

#endregion
