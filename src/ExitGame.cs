/*
 * Exit dialog. Enabling it requests ad 3, loads the exit gift nodes and mounts the gift bag if any
 * exist. The button exits through PayControl.
 */
using UnityEngine;

public class ExitGame : UIDlg
{
    public void ExitGameClick()
    {
        PayControl.Instance.DianXinExit();
    }

    private void OnEnable()
    {
        PayControl.Instance.ShowAD(3);


        Net.Instance.GiftNodeInfo(GiftNode.mGiftNode_Exit);
        if (Net.Instance.mGiftNode.Count != 0)
        {
            UIMount.Instance.MountDlg(DlgId.GiftBag,null);
        }
    }
}
