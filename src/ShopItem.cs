/*
 * Drives one shop entry. InFo fills it from a ShopItemConfig row, shows the name, price and icon,
 * then picks the buy or owned button from saved flags. Buy hands PayCode to PayControl with SDKBuy
 * as the callback. On success SDKBuy adds Number to the saved TiLi count, sets the one-time flag
 * for items 1, 5 and 6, saves, shows the Tishi dialog with the item name and refreshes the
 * buttons. On failure it only shows a failure message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {

    public int Index;

    public int PayCode;

    public string Price;

    public string ItemName;

    public int Number;

    public string Icon;

    [SerializeField]
    private Text TextName;

    [SerializeField]
    private Text TextPrice;

    [SerializeField]
    private Image ImageIcon;

    [SerializeField]
    private GameObject BuyBtn_Have;

    [SerializeField]
    private GameObject BuyBtn;

    void Start () {
		
	}

    public void InFo(int i)
    {
        // The row key is one more than i, so InFo(0) reads entry 1.
        ShopItemInfo Info = ConfigList.Instance.ShopItemConfig.GetInfo(i + 1);

        Index = Info.Index;

        PayCode = Info.PayCode;

        Price = Info.Price;

        ItemName = Info.ItemName;

        Number = Info.Number;

        // A null Icon in the row keeps whatever Icon already held.
        if (Info.Icon != null)
            Icon = Info.Icon;

        TextName.text = ItemName;

        TextPrice.text = Price;

        // The key check avoids a lookup exception; with no match the image keeps its current
        // sprite.
        if (Icon != null && UIMount.Instance.D_ShopItemIcom.Count != 0 && UIMount.Instance.D_ShopItemIcom.ContainsKey(Icon))
            ImageIcon.sprite = UIMount.Instance.D_ShopItemIcom[Icon];

        // Items 1 to 4 resize the image to its sprite's pixel size, and item 1 is then drawn one
        // and a half times larger.
        if (Index == 1 || Index == 2 || Index == 3 || Index == 4)
        {
            ImageIcon.SetNativeSize();
            if(Index == 1)
                ImageIcon.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

       

        // Must run after Index is assigned, since the button choice branches on it.
        ShowOrHide();
    }

    /// <summary>
    /// Only items 1, 5 and 6 have ownership flags. A saved value of 1 shows BuyBtn_Have instead of
    /// BuyBtn, and other items keep their buttons as they are.
    /// </summary>
    private void ShowOrHide()
    {
        if (Index == 5)
        {
            int Have = GameData.Instance.GetInt("Bfdlb", 0);
            if (Have == 1)
            {
                BuyBtn.SetActive(false);
                BuyBtn_Have.SetActive(true);
            }
            else
            {
                BuyBtn.SetActive(true);
                BuyBtn_Have.SetActive(false);
            }
        }

        if (Index == 1)
        {
            int Have = GameData.Instance.GetInt("Axxlb", 0);
            if (Have == 1)
            {
                BuyBtn.SetActive(false);
                BuyBtn_Have.SetActive(true);
            }
            else
            {
                BuyBtn.SetActive(true);
                BuyBtn_Have.SetActive(false);
            }
        }

        if (Index == 6)
        {
            int Have = GameData.Instance.GetInt("Tgdbx", 0);
            if (Have == 1)
            {
                BuyBtn.SetActive(false);
                BuyBtn_Have.SetActive(true);
            }
            else
            {
                BuyBtn.SetActive(true);
                BuyBtn_Have.SetActive(false);
            }
        }
    }

    public void Buy()
    {
        Debug.LogError("SDK购买.....");
        PayControl.Instance.Pay(PayCode.ToString(), SDKBuy);
    }

    private void SDKBuy(bool success, string ssid, string pbid)
    {
        if (success)
        {
            Debug.LogError("购买成功.....");

            // The dialog is mounted before its texts are set, so that activating it can run
            // Tishi.Awake and assign Tishi.Instance.
            UIMount.Instance.MountDlg(DlgId.Tishi);

            // Items 1 to 4 and 6 add Number to TiLi; for example, 20 saved plus Number 10 stores
            // 30.
            if ((Index >= 1 && Index <= 4) || Index == 6 )
            {
                int TiLi = GameData.Instance.GetInt("TiLi", 0);
                TiLi = TiLi + Number;
                GameData.Instance.SetInt("TiLi", TiLi);
                if (Index == 1)
                {
                    GameData.Instance.SetInt("Axxlb", 1);
                }
                if (Index == 6)
                {
                    GameData.Instance.SetInt("Tgdbx", 1);
                }
                GameData.Instance.Save();
            }
            if (Index == 5)
            {
                // Item 5 calls SetBoolPlayer for 1 through 5 before adding Number to TiLi.
                for (int i = 1; i < 6; i++)
                {
                    GameData.Instance.SetBoolPlayer(i);
                }
                int TiLi = GameData.Instance.GetInt("TiLi", 0);
                TiLi = TiLi + Number;
                GameData.Instance.SetInt("TiLi", TiLi);
                GameData.Instance.SetInt("Bfdlb", 1);
                GameData.Instance.Save();
            }

            Debug.LogError("这里...");

            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";
                Tishi.Instance.info.text = ItemName;
            }
            GameData.Instance.Save();

            // Refreshing makes a just-bought one-time item show its owned button.
            ShowOrHide();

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
