/*
 * Message dialog that other code fills through the static Instance assigned in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tishi : UIDlg {

    public static Tishi Instance;

    public Text Title;

    public Text info;

	void Awake () {
        Instance = this;
	}
	
    /// <summary>
    /// Closing saves data, sets timeScale back to 1 and also closes an open GiftBag whose ShowGift
    /// is set.
    /// </summary>
    public void Close()
    {
        GameData.Instance.Save();
        Time.timeScale = 1f;
        OnHide();

        if (GiftBag.Instance != null)
        {
            if (GiftBag.Instance.ShowGift)
            {
                Debug.LogError("退出2...");
                GiftBag.Instance.Close();
            }
        }
        
    }
}
