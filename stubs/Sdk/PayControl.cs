// Stand-in for PayControl, the billing and ads SDK bridge of the Android build: there is no store,
// ad network or exit screen here, so a purchase always answers unpaid and the rest log.
using UnityEngine;

public class PayControl : MonoBehaviour
{
    public static PayControl Instance;

    public delegate void OnReceiverHandler(bool success, string ssid, string pbid);

    protected virtual void Awake()
    {
        Instance = this;
    }

    // Virtual so that a test alone may hand in a paying one.
    public virtual void Pay(string payCode, OnReceiverHandler handler)
    {
        Debug.Log("[PayControl] Pay " + payCode + ": no store, unpaid");
        if (handler != null)
        {
            handler(false, "", "");
        }
    }

    public void ShowAD(int id)
    {
        Debug.Log("[PayControl] ShowAD " + id);
    }

    // No SDK data: null, so Net uses its own default.
    public string GiftInfo()
    {
        Debug.Log("[PayControl] GiftInfo: none");
        return null;
    }

    public string DianXin()
    {
        Debug.Log("[PayControl] DianXin: 0");
        return "0";
    }

    // "0": no SDK exit screen, so the game shows its own.
    public string OnExit()
    {
        Debug.Log("[PayControl] OnExit: 0");
        return "0";
    }

    public void DianXinExit()
    {
        Debug.Log("[PayControl] DianXinExit: quit");
        Application.Quit();
    }

    public void MoreGame()
    {
        Debug.Log("[PayControl] MoreGame");
    }

    public string Channel()
    {
        Debug.Log("[PayControl] Channel: default");
        return "default";
    }
}
