/*
 * Parses a gift-pack layout string from PayControl.GiftInfo into per-screen lists of pack
 * identifiers at startup, then filters those lists on demand. GiftInfo runs from Start, appends to
 * the four lists and sets Ok_Have. GiftNodeInfo later picks one list by screen, drops packs that
 * saved data marks as bought, and leaves the result in mGiftNode with the screen name in NowNode.
 * Callers such as MainWindow.OnShow call GiftNodeInfo and then read mGiftNode, so Start must have
 * filled the lists first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModelTest
{
    public string GiftNode_Main;
    public string GiftNode_LackEnergy;
}

public class Net : MonoBehaviour
{
    #region 礼包所有节点标识
    /// <summary>
    /// Set in Awake; other scripts reach the parsed lists and mGiftNode through it.
    /// </summary>
    public static Net Instance;
    //礼包节点数据
    public List<string> mGiftNode = new List<string>();
    //点击物体当前代表的节点
    public string NowNode = string.Empty;
    //主界面跳出来的礼包节点标识
    [Header("主界面礼包节点")]
    public List<string> mGiftNode_Main = new List<string>();
    //主界面体力不足跳出来的礼包节点标识
    [Header("体力不足礼包节点")]
    public List<string> mGiftNode_LackEnergy = new List<string>();
    //游戏界面体力不足礼包节点标识
    [Header("游戏副本中体力不足时礼包节点")]
    public List<string> mGiftNode_GameTiLiNo = new List<string>();
    //判断按钮类型  0 购买  1 领取
    [Header("按钮类型0：购买 1：领取")]
    public string Ok_Have = "0";
    //退出游戏礼包节点标识
    [Header("退出游戏礼包节点")]
    public List<string> mGiftNode_Exit = new List<string>();
    #endregion

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        GiftInfo();
    }
    private void GiftInfo()
    {
        List<string> infoList = new List<string>();
        string Info = PayControl.Instance.GiftInfo();
        // A null or "NO" reply falls back to the built-in layout below. That layout parses to Main
        // ["1"], to ["1","2","3"] for each of LackEnergy, GameTiLiNo and Exit, and to Ok_Have "0".
        if (Info == null || Info == "NO")
        {
            Info = "Id:1,GiftId:1;Id:2,GiftId:1-2-3;Id:3,GiftId:1-2-3;Id:4,GiftId:0;Id:5,GiftId:1-2-3";
        }
        Debug.LogError("返回来的数据..." + Info);
        if (Info != null)
        {
            // Exactly five ';'-separated segments are read, in a fixed order: main screen, lack of
            // energy, in-game lack of energy, button type, and exit.
            for (int i = 0; i < 5; i++)
            {
                string split = Info.Split(';')[i];
                string[] split_2 = split.Split(',');
                foreach (string split2 in split_2)
                {
                    // Only the GiftId field is kept. "GiftId:1-2-3" loses its key and colon to
                    // become "1-2-3", while "Id:2" is ignored because it does not contain
                    // "GiftId".
                    if (split2.Contains("GiftId"))
                    {
                        string Id = split2.Replace("GiftId", string.Empty);
                        string giftInfos = Id.Replace(":", string.Empty);
                        infoList.Add(giftInfos);
                    }
                }
            }
            // The position in infoList picks the target list. An empty GiftId value leaves that
            // list untouched, and each entry is split on '-', so "1-2-3" adds "1", "2" and "3".
            for (int i = 0; i < infoList.Count; i++)
            {
                string[] list = infoList[i].Split('-');
                if (i == 0 && infoList[i].Length != 0)
                {
                    for (int j = 0; j < list.Length; j++)
                    {
                        mGiftNode_Main.Add(list[j]);
                    }
                }
                if (i == 1 && infoList[i].Length != 0)
                {
                    for (int j = 0; j < list.Length; j++)
                    {
                        mGiftNode_LackEnergy.Add(list[j]);
                    }
                }
                if (i == 2 && infoList[i].Length != 0)
                {
                    for (int j = 0; j < list.Length; j++)
                    {
                        mGiftNode_GameTiLiNo.Add(list[j]);
                    }
                }
                if (i == 3)
                {
                    // Segment 3 is taken whole rather than split, so Ok_Have holds the raw GiftId
                    // text, which is "0" for the fallback layout.
                    Ok_Have = infoList[i];
                }
                if (i == 4 && infoList[i].Length != 0)
                {
                    Debug.LogError(infoList[i]);
                    for (int j = 0; j < list.Length; j++)
                    {
                        Debug.LogError(list[j]);
                        mGiftNode_Exit.Add(list[j]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds one string per character, so "123" adds "1", "2" and "3", and a multi-digit identifier
    /// is split apart.
    /// </summary>
    public void AddInfo(List<string> Node, string splits)
    {
        for (int i = 0; i < splits.Length; i++)
        {
            Node.Add(splits[i].ToString());
        }
    }

    public void GiftNodeInfo(GiftNode Node)
    {
        // NowNode stores the enum member's name, for example "GiftNode_Main".
        NowNode = Node.ToString();
        // A new list is created on each call, so a screen with no offerable packs leaves mGiftNode
        // empty instead of holding the previous screen's packs.
        mGiftNode = new List<string>();
        // Only the main-screen list checks pack "6" against Tgdbx and hides dlgs[8] when it skips
        // a bought pack. The other three lists filter only "1" and "2".
        if (Node == GiftNode.GiftNode_Main)
        {
            for (int i = 0; i < mGiftNode_Main.Count; i++)
            {
                if (mGiftNode_Main[i] == "1")
                {
                    // Pack "1" is skipped once Axxlb is 1, and pack "2" once Bfdlb is 1. Any other
                    // identifier is added unconditionally.
                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                        // Hides the dialog at index 8 of UIMount.dlgs each time a bought pack is
                        // skipped in the main-screen list.
                        UIMount.Instance.dlgs[8].gameObject.SetActive(false);
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Main[i]);
                    }
                }
                else if (mGiftNode_Main[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                        UIMount.Instance.dlgs[8].gameObject.SetActive(false);
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Main[i]);
                    }
                }
                else if (mGiftNode_Main[i] == "6")
                {
                    if (GameData.Instance.GetInt("Tgdbx", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                        UIMount.Instance.dlgs[8].gameObject.SetActive(false);
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Main[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_Main[i]);
                }
            }
        }
        // Each enum value matches at most one of these independent ifs, so a call copies from one
        // list only.
        if (Node == GiftNode.GiftNode_LackEnergy)
        {
            for (int i = 0; i < mGiftNode_LackEnergy.Count; i++)
            {
                if (mGiftNode_LackEnergy[i] == "1")
                {
                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_LackEnergy[i]);
                    }
                }
                else if (mGiftNode_LackEnergy[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_LackEnergy[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_LackEnergy[i]);
                }
            }
        }
        if (Node == GiftNode.mGiftNode_GameTiLiNo)
        {
            for (int i = 0; i < mGiftNode_GameTiLiNo.Count; i++)
            {
                if (mGiftNode_GameTiLiNo[i] == "1")
                {
                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_GameTiLiNo[i]);
                    }
                }
                else if (mGiftNode_GameTiLiNo[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_GameTiLiNo[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_GameTiLiNo[i]);
                }
            }
        }
        if (Node == GiftNode.mGiftNode_Exit)
        {
            for (int i = 0; i < mGiftNode_Exit.Count; i++)
            {
                if (mGiftNode_Exit[i] == "1")
                {
                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Exit[i]);
                    }
                }
                else if (mGiftNode_Exit[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Exit[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_Exit[i]);
                }
            }
        }
    }
}
