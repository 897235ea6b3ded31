/*
 * Starts a TalkingData analytics session with the sales channel from PayControl each time the
 * object is enabled, registers the device id as a registered account, and ends the session on
 * destroy.
 */
using UnityEngine;

public class TalkingDataGAGlobal : MonoBehaviour
{
    void Start()
    {
        // Keeps the object across scene loads; OnEnable has already run by this point.
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

	void OnEnable()
	{
		InitTalkingData ();
	}

    void OnDestroy()
    {
		TalkingDataGA.OnEnd ();
    }

	//unity初始化统计
	void InitTalkingData()
	{
		Debug.LogError ("Unity SDK  init begin.... ");
		TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", PayControl.Instance.Channel());
		Debug.LogError ("Unity SDK  init completed... ");

		TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
		account.SetAccountType(AccountType.REGISTERED);
	}
}
