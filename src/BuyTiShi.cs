/*
 * Dialog with a static Instance set in Awake. Close saves GameData before hiding the dialog.
 */
using UnityEngine;

public class BuyTiShi : UIDlg
{
    public static BuyTiShi Instance;
    private void Awake()
    {
        Instance = this;
    }
    public void Close()
    {
        GameData.Instance.Save();
        OnHide();
    }
}
