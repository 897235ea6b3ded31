/*
 * Shows gift offers one at a time from the head of Net.Instance.mGiftNode. Each node is a 1-based
 * gift id that picks one entry of GiftItem. Ids "1", "2" and "6" are one-time offers blocked by
 * the saved flags Axxlb, Bfdlb and Tgdbx. Close removes the head and either shows the next offer
 * or, when none remain, continues play depending on Net.Instance.NowNode. BuyGift sends PayCode to
 * PayControl with SDKBuy as the callback, which grants stamina and sets the purchase flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GiftBag : UIDlg
{
    public static GiftBag Instance;
    public Text Tittle;
    public List<GameObject> GiftItem;
    public Text Price;
    public bool ShowGift;
    public List<string> GiftNode = new List<string>();
    private string PayCode = "1";
    private void OnEnable()
    {

        if (Net.Instance.NowNode == "mGiftNode_GameTiLiNo")
        {
            // Pauses the game while the offer is shown after stamina ran out. Close sets timeScale
            // back to 1.
            Time.timeScale = 0;
        }
        // This shares the same list object as Net.Instance.mGiftNode, so Close's removals also
        // shrink Net's list.
        GiftNode = Net.Instance.mGiftNode;
        if (GiftNode.Count != 0)
        {
            for (int i = 0; i < GiftItem.Count; i++)
            {
                // Gift id "3" shows GiftItem[2] and hides all the others. int.Parse throws if the
                // node is not numeric.
                if (int.Parse(GiftNode[0]) - 1 == i)
                {

                    if (GiftNode[0] == "1")
                    {
                        if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                        {
                            Debug.LogError("这里666....");
                            // An offer already bought is skipped. Close removes it and moves on to
                            // the next node, or finishes if none remain.
                            Close();
                            return;
                        }
                        else
                        {
                            GiftItem[i].SetActive(true);
                            PayCode = GiftNode[0];
                            ShowGift = true;
                        }
                    }
                    else if(GiftNode[0] == "2")
                    {
                        if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                        {
                            Close();
                            return;
                        }
                        else
                        {
                            GiftItem[i].SetActive(true);
                            PayCode = GiftNode[0];
                            ShowGift = true;
                        }
                    }else if(GiftNode[0] == "6")
                    {
                        if (GameData.Instance.GetInt("Tgdbx", 0) == 1)
                        {
                            Close();
                            return;
                        }
                        else
                        {
                            GiftItem[i].SetActive(true);
                            PayCode = GiftNode[0];
                            ShowGift = true;
                        }
                    }
                    else
                    {
                        GiftItem[i].SetActive(true);
                        PayCode = GiftNode[0];
                        ShowGift = true;
                    }
                }
                else
                {
                    GiftItem[i].SetActive(false);
                }
            }
        }


    }

    private void Awake()
    {
        Instance = this;
    }
    public void Close()
    {
        if (GiftNode.Count != 0)
        {
            // Remove drops the first matching string, which is the head that was just shown.
            GiftNode.Remove(GiftNode[0]);
            if (GiftNode.Count != 0)
            {
                ShowGift = true;
                // Calls OnEnable directly to show the next offer, since the object is already
                // active.
                OnEnable();
            }
            else
            {
                if (Net.Instance.NowNode == "mGiftNode_GameTiLiNo")
                {
                    // When the list is used up after running out of stamina, one stamina point
                    // restarts the run. With zero stamina the player goes back to the main window
                    // instead.
                    int TiliNumber = GameData.Instance.GetInt("TiLi", 0);
                    
                    if(TiliNumber > 0)
                    {
                        Time.timeScale = 1;
                        TiliNumber--;
                        GameData.Instance.SetInt("TiLi", TiliNumber);
                        GameData.Instance.Save();
                        RunnerControl.Instance.ReStart2();
                    }
                    else
                    {
                        Debug.LogError("开启游戏...");
                        Time.timeScale = 1;
                        RunnerControl.Instance.myMainWindow();
                        UIMount.Instance.MountWindow(WindowId.MainWindow);
                    }
                    OnHide();
                }
                else
                {
                    Debug.LogError("开启游戏2...");
                    OnHide();
                }
            }
        }
        else
        {
            // Same handling when there was no offer at all. Outside the stamina case the dialog is
            // also deactivated.
            if (Net.Instance.NowNode == "mGiftNode_GameTiLiNo")
            {
                int TiliNumber = GameData.Instance.GetInt("TiLi", 0);
                Debug.LogError("555..." + TiliNumber);
                if (TiliNumber > 0)
                {
                    Time.timeScale = 1;
                    TiliNumber--;
                    GameData.Instance.SetInt("TiLi", TiliNumber);
                    GameData.Instance.Save();
                    RunnerControl.Instance.ReStart2();
                }
                else
                {
                    Time.timeScale = 1;
                    RunnerControl.Instance.myMainWindow();
                    UIMount.Instance.MountWindow(WindowId.MainWindow);
                }
                OnHide();
            }
            else
            {
                OnHide();
                gameObject.SetActive(false);
            }

        }
    }
    public void BuyGift()
    {
        Debug.LogError("PayCode...." + PayCode);
        PayControl.Instance.Pay(PayCode, SDKBuy);
    }

    private void SDKBuy(bool success, string ssid, string pbid)
    {
        // Gift ids map to shop config entries: 1→1, 2→5, 3→2, 4→3, 5→4, 6→6. Any other id leaves
        // index 0.
        int giftId = int.Parse(PayCode);
        int rewardTiLi = 0;
        int shopIndex = 0;
        if(giftId == 1)
        {
             shopIndex = 1;
        }
        if (giftId == 2)
        {
            shopIndex = 5;
        }
        if (giftId == 3)
        {
            shopIndex = 2;
        }
        if (giftId == 4)
        {
            shopIndex = 3;
        }
        if (giftId == 5)
        {
            shopIndex = 4;
        }
        if(giftId == 6)
        {
            shopIndex = 6;
        }
        Debug.LogError("Number2....."+ shopIndex);
        // The shop entry is looked up before success is checked, and only its ItemName is used,
        // for the reward message.
        ShopItemInfo info = ConfigList.Instance.ShopItemConfig.GetInfo(shopIndex);
        if (success)
        {
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (giftId == 1 || giftId==3 || giftId==4 || giftId ==5 || giftId==6)
            {
                Debug.LogError("购买成功....."+giftId);
                // Stamina rewards are 1→10, 3→60, 4→140, 5→260 and 6→60. For example, gift 4 with
                // 20 stamina leaves 160.
                int TiliNumber = GameData.Instance.GetInt("TiLi", 0);
                if (giftId == 1)
                {
                    rewardTiLi = 10;
                }
                if (giftId == 3)
                {
                    rewardTiLi = 60;
                }
                if (giftId == 4)
                {
                    rewardTiLi = 140;
                }
                if (giftId == 5)
                {
                    rewardTiLi = 260;
                }
                if(giftId ==6)
                {
                    rewardTiLi = 60;
                }
                TiliNumber = TiliNumber + rewardTiLi;
                GameData.Instance.SetInt("TiLi", TiliNumber);
                if (giftId == 1)
                {
                    // These flags make OnEnable skip gifts 1 and 6 from now on.
                    GameData.Instance.SetInt("Axxlb", 1);
                }
                if(giftId == 6)
                {
                    GameData.Instance.SetInt("Tgdbx", 1);
                }
                GameData.Instance.Save();
            }
            else if (giftId == 2)
            {
                // Gift 2 unlocks players 1 through 5, adds 388 stamina and sets Bfdlb.
                for (int m = 1; m < 6; m++)
                {
                    GameData.Instance.SetBoolPlayer(m);
                }
                rewardTiLi = 388;
                int TiliNumber = GameData.Instance.GetInt("TiLi", 0);
                TiliNumber = TiliNumber + rewardTiLi;
                GameData.Instance.SetInt("TiLi", TiliNumber);
                GameData.Instance.SetInt("Bfdlb", 1);
                GameData.Instance.Save();
            }
            UIMount.Instance.MountDlg(DlgId.Tishi);
            // Tishi.Instance may still be null right after mounting, so the text is set only when
            // it exists.
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "恭喜您获得"; 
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
                Tishi.Instance.info.text = "购买失败!" ;
            }
        }
        GameData.Instance.Save();
        Debug.LogError("体力剩余..." + GameData.Instance.GetInt("TiLi", 1));
        if (GameWindow.Instance != null)
        {
            // Refreshes the in-run stamina label so the new total shows at once.
            GameWindow.Instance.TiLiNumber.text = GameData.Instance.GetInt("TiLi", 1).ToString();
        }
    }
}
