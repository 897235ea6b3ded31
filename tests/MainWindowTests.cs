/*
 * These tests cover the start screen. They check the first-start energy and gift bag, choosing a
 * character and playing only one that is owned, and purchases through PayControl, both the game's
 * own unpaid answer and a paying subclass. They also check settings that persist and take effect,
 * the rank list filling row by row, the shop and its owned marks, and the exit dialog that Escape
 * opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainWindowTests : GameTest
{
    /// <summary>A billing SDK that answers paid: lies among the tests alone.</summary>
    class PaidPayControl : PayControl
    {
        /// <summary>
        /// The handler is called at once with true, so each purchase takes its paid path within the
        /// same click command.
        /// </summary>
        public override void Pay(string payCode, OnReceiverHandler handler)
        {
            handler(true, "ssid", "pbid");
        }
    }

    [Fact]
    public void FirstStartGivesTwentyEnergyOnceAndShowsTheMainWindowAndGiftBag()
    {
        string shown = Do("wait 1", "show");
        Assert.Contains("UIMount/MainWindow/TiLiNumber: 20", shown);
        Assert.Contains("UIMount/GiftBag/Gift1/GiftName: 爱心小礼包：10能量", shown);
        Assert.True(GameData.Instance.GetBoolPlayer(3));
        Assert.False(GameData.Instance.GetBoolPlayer(1));
        // A later start keeps the stored 5 and does not hand out the 20 again.
        PlayerPrefs.SetInt("TiLi", 5);
        Restart();
        Assert.Contains("UIMount/MainWindow/TiLiNumber: 5", Do("wait 1", "show"));
    }

    [Fact]
    public void ChoosingACharacterPlaysOnlyWhenOwned()
    {
        // Choosing Player0 makes it the current character, with its name, model scales, idle smoke
        // and materials shown as checked below.
        Assert.Contains("MainWindow/PlayerName: 小方块", Do("wait 0.1", "click GiftBag Close", "click Player0 ShowPlayerOnClick", "wait 0.1", "show"));
        Assert.Equal(0, MainWindow.Instance.PlayerId);
        Assert.Equal(new Vector3(100, 100, 100), Find("Role0").transform.localScale);
        Assert.Equal(new Vector3(60, 60, 60), Find("Model").transform.GetChild(2).localScale);
        Assert.True(Shown("IdleingSmoke0"));
        Assert.False(Shown("IdleingSmoke2"));
        Assert.Equal("CubeMan_01", Find("Body0").GetComponent<SkinnedMeshRenderer>().materials[0].name);
        Assert.Equal("Material_Bule", RunnerControl.Instance.PlayerModel[2].GetComponent<SkinnedMeshRenderer>().materials[1].name);

        // Character 0 is not owned, so play stops at the prompt on the main window. Player2 is
        // owned from the start and opens SelectWindow.
        Assert.Contains("UIMount/Tishi/Info: 尚未拥有该角色，请购买该角色", Do("click MainWindow BtnHanderPlay", "show"));
        Assert.True(Shown("MainWindow"));
        Assert.False(Shown("SelectWindow"));

        Do("click Tishi Close", "click Player2 ShowPlayerOnClick", "click MainWindow BtnHanderPlay");
        Assert.True(Shown("SelectWindow"));
    }

    [Fact]
    public void BuyingAllCharactersIsAnsweredUnpaidUnlessTheSdkPays()
    {
        Assert.Contains("UIMount/Tishi/Info: 购买失败!", Do("wait 0.1", "click MainWindow BuyPlayer", "show"));
        Assert.Equal(20, Energy);
        Assert.False(GameData.Instance.GetBoolPlayer(1));

        // The game's PayControl is removed at once, before the paying subclass is added, so the
        // next purchase goes through PaidPayControl.
        Object.DestroyImmediate(PayControl.Instance.gameObject);
        new GameObject("PaidPayControl").AddComponent<PaidPayControl>();
        Do("click MainWindow BuyPlayer");
        // Range(1, 5) gives characters 1 to 5, and all of them are now owned. Energy rises from 20
        // to 408, an increase of 388, and Bfdlb is set to 1.
        Assert.True(Enumerable.Range(1, 5).All(GameData.Instance.GetBoolPlayer));
        Assert.Equal(408, Energy);
        Assert.Equal(1, PlayerPrefs.GetInt("Bfdlb"));
    }

    [Fact]
    public void MainGiftBagIsBoughtUnpaidAndCloses()
    {
        Assert.Contains("UIMount/Tishi/Info: 购买失败!", Do("wait 0.1", "click GiftBag BuyGift", "show"));
        // The failed purchase leaves Axxlb at 0, and closing its prompt also closes GiftBag.
        Assert.Equal(0, PlayerPrefs.GetInt("Axxlb"));
        Do("click Tishi Close");
        Assert.False(Shown("GiftBag"));
    }

    [Fact]
    public void SettingsAreSavedAndHeeded()
    {
        Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHandlerSet");
        Assert.True(Find("soundToggle").GetComponent<UnityEngine.UI.Toggle>().isOn);
        // Turning sound off stores SoundSet as 1 and stops JumpAudio from playing. Turning music
        // off disables the main music source.
        Do("click SetDlg SoundSettingChange false", "click SetDlg MusicSettingChange false", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundSet"));
        Assert.False(UIMount.Instance.MainSound_AS.enabled);
        SoundManager.Instance.PlayAudio(AudioId.JumpAudio, false);
        Assert.False(Find("JumpAudio").GetComponent<AudioSource>().isPlaying);

        Do("click SetDlg OnHide", "click MainWindow BtnHandlerSet");
        Assert.False(Find("musicToggle").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Do("click SetDlg MusicSettingChange true", "wait 0.1");
        Assert.True(UIMount.Instance.MainSound_AS.enabled);

        // The prefs are saved to their file before the scene is rebuilt. The On and Off children
        // of each toggle then show the saved choices: sound off, music on.
        PlayerPrefs.Save();
        Restart();
        Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHandlerSet");
        Assert.True(Shown("UIMount/SetDlg/soundToggle/Off"));
        Assert.False(Shown("UIMount/SetDlg/soundToggle/On"));
        Assert.True(Shown("UIMount/SetDlg/musicToggle/On"));

        Assert.Contains("About/AboutText", Do("click SetDlg BtnAboutClick", "show"));
        Assert.DoesNotContain("About/AboutText", Do("click SetDlg AboutHide", "show"));
        Assert.Contains("Help/HelpText", Do("click SetDlg BtnHelpClick", "show"));
        Do("click SetDlg HelpHide", "click SetDlg OnHide");
        Assert.False(Shown("SetDlg"));
    }

    [Fact]
    public void RankRowsComeInOneByOneAndGoOnClose()
    {
        // After 0.1 s only one rank row exists. By 2.6 s all ten are there, and closing destroys
        // every clone.
        Do("wait 0.1", "click MainWindow BtnHandlerRank", "wait 0.1");
        Assert.Single(Object.FindObjectsOfType<RankItem>());
        string shown = Do("wait 2.5", "show");
        Assert.Equal(10, Object.FindObjectsOfType<RankItem>().Length);
        Assert.Contains("RankNum: 10", shown);
        Assert.Contains("RoleName: 蛇_", shown);
        Assert.Equal("RoleIcon_1", Object.FindObjectsOfType<UnityEngine.UI.Image>().First(i => i.name == "RoleIcon").sprite.name);
        Do("click RankDlg OnHide", "wait 0.1");
        Assert.DoesNotContain(PlayerLoop.Objects, o => o.name == "RankItem(Clone)");
    }

    [Fact]
    public void ShopListsSixItemsMarksOwnedPacksAndBuysUnpaid()
    {
        // With Tgdbx at 1, ShopItem5 shows Owned instead of a buy button.
        PlayerPrefs.SetInt("Tgdbx", 1);
        string shown = Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHandlerShop", "show");
        Assert.Contains("ShopItem0/Name: 爱心小礼包：10能量", shown);
        Assert.Contains("ShopItem5/Price: 6元", shown);
        Assert.Equal(6, Object.FindObjectsOfType<ShopItem>().Length);
        Assert.True(Shown("UIMount/ShopDlg/Content/ShopItem5/Owned"));
        Assert.True(Shown("UIMount/ShopDlg/Content/ShopItem0/BuyBtn"));
        // The unpaid purchase leaves energy at 20.
        Assert.Contains("UIMount/Tishi/Info: 购买失败!", Do("click ShopItem1 Buy", "show"));
        Assert.Equal(20, Energy);

        // The same shop also opens from the select window.
        Do("click Tishi Close", "click ShopDlg OnHide", "click MainWindow BtnHanderPlay", "click SelectWindow BtnHandlerShop");
        Assert.True(Shown("ShopDlg"));
    }

    [Fact]
    public void EscapeOpensTheExitDialogWithItsGiftAndExitQuits()
    {
        // Escape opens ExitGame together with a gift bag, and ExitGameClick asks the application
        // to quit.
        Do("wait 0.1", "click GiftBag Close", "key Escape", "wait 0.1");
        Assert.True(Shown("ExitGame"));
        Assert.True(Shown("GiftBag"));
        Do("click ExitGame ExitGameClick");
        Assert.True(Application.QuitRequested);
    }
}
