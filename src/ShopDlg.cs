/*
 * Shop dialog that fills each ShopItem slot from the shop config when enabled and keeps the energy
 * label in step with GameData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class ShopDlg : UIDlg {
    public static ShopDlg Instance;
    public List<ShopItem> ShopItem;
    public GameObject ShopItemObj;
    public GameObject Content;
    public List<Vector3> Position;
    public Text TiLiNumber;
    private void Awake() {
        // Static reference to the most recently awakened instance.
        Instance = this;

    } 

	private void OnEnable() {
        int count = ConfigList.Instance.ShopItemConfig.GetCount();
        // Slot a is given config index a, so the ShopItem list needs at least as many entries as
        // the config has.
        for (int a = 0; a < count; a++) {
            ShopItem[a].InFo(a);
        }
    }

    // Update is called once per frame
    private void Update() {
        // Same digit-based font sizing as SelectWindow: 4, 5 and 6 digits give 25, 20 and 16, and
        // anything else gives 30.
        int length = GameData.Instance.GetInt("TiLi", 0).ToString().Length;
        if (length == 4)
        {
            TiLiNumber.fontSize = 25;

        }
        else if (length == 5)
        {
            TiLiNumber.fontSize = 20;
        }
        else if (length == 6)
        {
            TiLiNumber.fontSize = 16;
        }
        else
        {
            TiLiNumber.fontSize = 30;
        }
        TiLiNumber.text = GameData.Instance.GetInt("TiLi", 0).ToString();
    }
}
