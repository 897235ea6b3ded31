/*
 * Settings dialog that maps UI Toggles to on/off graphics and keeps the sound and music choices in
 * PlayerPrefs. OnShow loads the stored choices into the toggles, forces the screen and vibration
 * toggles on, and picks which buttons and texts to show from UIMount.DianXin. The change handlers
 * store the value and then update the matching ToggleSet graphics.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
 
public class SetDlg : UIDlg 
{
    [SerializeField]
    private ToggleSet screenSet;
    [SerializeField]
    private ToggleSet soundSet;
    [SerializeField]
    private ToggleSet musicSet;
    [SerializeField]
    private ToggleSet vibrationSet;

    [SerializeField]
    private Toggle screenToggle;
    [SerializeField]
    private Toggle soundToggle;
    [SerializeField]
    private Toggle musciToggle;
    [SerializeField]
    private Toggle vibrationToggle;

    public GameObject About;
    public GameObject Help;
    [Serializable]
    public class ToggleSet
    {
        public GameObject OnObj;
        public GameObject OffObj;
        /// <summary>
        /// 设置状态
        /// </summary>
        public void SetOn(bool on)
        {
            OnObj.SetActive(on);
            OffObj.SetActive(!on);
        }
    }
    public override void OnShow(object param = null)
    {
        // The screen and vibration toggles are forced on at every show, and their state is not
        // stored.
        screenToggle.isOn = true;
        
  
        // The stored value 1 means off and anything else means on, so a missing key (default 0)
        // shows as on.
        if (PlayerPrefs.GetInt("SoundSet", 0) == 1)
        {
            // Setting Toggle.isOn raises onValueChanged when the value changes, so any handler
            // bound to the toggle runs here.
            soundToggle.isOn = false;
        }
        else
        {
            soundToggle.isOn = true;
        }
        Debug.LogError(PlayerPrefs.GetInt("MusicSet", 0));
        if (PlayerPrefs.GetInt("MusicSet", 0) == 1)
        {
            musciToggle.isOn = false;
        }
        else
        {
            musciToggle.isOn = true;
        }
       

        //显示另一个按钮更多游戏,只针对电信的显示这个按钮
        if (UIMount.Instance.DianXin == "1")
        {
            NoDianXinTxt.SetActive(false);
            BtnHelp.SetActive(false);
            BtnMoerGame.SetActive(true);
            DianXinTxt.SetActive(true);
        }
        else
        {
            NoDianXinTxt.SetActive(true);
            BtnHelp.SetActive(true);
            BtnMoerGame.SetActive(false);
            DianXinTxt.SetActive(false);
        }
        vibrationToggle.isOn = true;
        Debug.Log("------------");
        // The base OnShow runs after the toggles are set, so the dialog opens in its final state.
        base.OnShow();

       
    }
    /// <summary>
    /// 屏幕设置改变
    /// </summary>
    public void ScreenSettingChange(bool value)
    {
        screenSet.SetOn(value);
    }
    /// <summary>
    /// 声音设置修改
    /// </summary>
    public void SoundSettingChange(bool value)
    {
        Debug.LogError("value1..." + value);
        // This writes the same encoding that OnShow reads: off is stored as 1 and on as 0 under
        // "SoundSet".
        if (value==false)
        {
            Debug.LogError("保存为1");
            PlayerPrefs.SetInt("SoundSet", 1);
        }
        else
        {
            Debug.LogError("保存为0");
            PlayerPrefs.SetInt("SoundSet", 0);
        }
        soundSet.SetOn(value);
    }
    /// <summary>
    ///背景音乐设置更改
    /// </summary>
    public void MusicSettingChange(bool value)
    {
        Debug.LogError("value2..." + value);
        musicSet.SetOn(value);
        // "MusicSet" uses the same encoding as "SoundSet": 1 for off and 0 for on.
        if (value == false)
        {
            Debug.LogError("保存为1");
            PlayerPrefs.SetInt("MusicSet", 1);
        }
        else
        {
            Debug.LogError("保存为0");
            PlayerPrefs.SetInt("MusicSet", 0);
        }
    }
    /// <summary>
    /// 震动设置开关
    /// </summary>
    public void VibrationSettingChange(bool value)
    {
        vibrationSet.SetOn(value);
    }

    public void BtnHandlerAbout()
    {

    }

    public void BtnHandlerHelp()
    {

    }
    public void BtnAboutClick()
    {
        About.SetActive(true);
    }

    public void AboutHide()
    {
        About.SetActive(false);
    }

    public void BtnHelpClick()
    {
        Help.SetActive(true);
    }

    public void HelpHide()
    {
        Help.SetActive(false);
    }

    /// <summary>
    /// Buttons and texts switched by the DianXin check in OnShow.
    /// </summary>
    public GameObject BtnMoerGame;
    public GameObject BtnHelp;
    public GameObject NoDianXinTxt;
    public GameObject DianXinTxt;
    public void MoreGame()
    {
        PayControl.Instance.MoreGame();
    }
}
