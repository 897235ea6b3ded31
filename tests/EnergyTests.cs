/*
 * Each test drives the game with typed commands, starting from a fresh PlayerPrefs file, and
 * checks the wheel window named Reward. Pressing play on the main window with TiLi at 0 opens the
 * wheel. Its 20-second count then grants 2 energy, and the count goes on in NowSecond after the
 * wheel is closed. The tests also check that purchases come back unpaid, that movie clicks run
 * down KEY_MOVIETIME, and that closing the wheel with energy after a death restarts the level.
 * SaveTime from another day resets DayTimeNum, NowSecond and JiaoDu.
 */
using UnityEngine;
using Xunit;

public class EnergyTests : GameTest
{
    /// <summary>
    /// A TiLi of 0 at the moment play is pressed is what sends the main window to Reward instead of
    /// SelectWindow. The 0.1 s wait comes first so that GiftBag, which the start shows, can be
    /// closed.
    /// </summary>
    static void OpenWheel()
    {
        PlayerPrefs.SetInt("TiLi", 0);
        Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHanderPlay");
    }

    [Fact]
    public void TheWheelWaitsItsTimeAndGrantsItsEnergy()
    {
        OpenWheel();
        string shown = Do("show");
        Assert.Contains("UIMount/Reward/TimeNum: 20", shown);
        Assert.Contains("UIMount/Reward/TiLiNum: 2", shown);
        Assert.Contains("UIMount/Reward/TimeRight1: 5", shown);
        // This pins the grant from both sides. At 19.9 s nothing has been given, and at 20.1 s the
        // 2 energy are there.
        Do("wait 19.9");
        Assert.Equal(0, Energy);
        shown = Do("wait 0.2", "show");
        Assert.Equal(2, Energy);
        Assert.Contains("UIMount/Tishi/Info: 2能量", shown);
        // A new day sets DayTimeNum to 1, so this shows one grant raising it from 1 to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("DayTimeNum"));

        // Now that energy has been granted, closing the wheel goes on to SelectWindow.
        Do("click Tishi Close", "click Reward MainWindow");
        Assert.False(Shown("Reward"));
        Assert.True(Shown("SelectWindow"));
    }

    [Fact]
    public void BuyingOnTheWheelIsAnsweredUnpaidAndMoviesAreThreeADay()
    {
        OpenWheel();
        // The game's own PayControl answers unpaid, so both buttons end in the failed-purchase
        // prompt. After each prompt the time scale is back at 1.
        Assert.Contains("UIMount/Tishi/Info: 购买失败!", Do("click Reward Buy1", "show"));
        Do("click Tishi Close", "click Reward Buy2", "click Tishi Close");
        Assert.Equal(0, Energy);
        Assert.Equal(1, Time.timeScale);

        Do("click Reward BtnMovie");
        // One click leaves KEY_MOVIETIME at 2. Three more leave it at 0, so the fourth click does
        // not take it below zero.
        Assert.Equal(2, PlayerPrefs.GetInt("KEY_MOVIETIME"));
        Do("click Reward BtnMovie", "click Reward BtnMovie", "click Reward BtnMovie");
        Assert.Equal(0, PlayerPrefs.GetInt("KEY_MOVIETIME"));
    }

    [Fact]
    public void ClosingWithoutEnergyCountsOnInTheBackground()
    {
        Application.targetFrameRate = 30;
        OpenWheel();
        Do("wait 5", "click Reward MainWindow");
        Assert.False(Shown("Reward"));
        // The 5 seconds spent on the wheel are stored in NowSecond when it closes. The count then
        // finishes in the background: 5 + 14.9 = 19.9 s gives nothing, while 0.2 s more passes 20.
        // At that point the grant comes and NowSecond goes back to 0.
        Assert.Equal(5, PlayerPrefs.GetInt("NowSecond"));
        Do("wait 14.9");
        Assert.Equal(0, Energy);
        Assert.Contains("UIMount/Tishi/Info: 2能量", Do("wait 0.2", "show"));
        Assert.Equal(2, Energy);
        Assert.Equal(0, PlayerPrefs.GetInt("NowSecond"));

        // This second round closes the wheel at once, so NowSecond stays 0 with no time counted.
        PlayerPrefs.SetInt("TiLi", 0);
        Do("click Tishi Close", "click SelectWindow BtnHandlerReturnHome", "click MainWindow BtnHanderPlay", "click Reward MainWindow");
        Assert.Equal(0, PlayerPrefs.GetInt("NowSecond"));
    }

    [Fact]
    public void ClosingWithEnergyAfterADeathRestartsTheLevel()
    {
        PlayLevel(1);
        // Once this list is cleared, a death with no energy shows the wheel instead of the gift
        // bags. The first death at the gap on x 40 restarts the level for free, and the second,
        // made with TiLi 0, opens Reward.
        Net.Instance.mGiftNode_GameTiLiNo.Clear();
        RunTo(40);
        Do("wait 1.1");
        PlayerPrefs.SetInt("TiLi", 0);
        RunTo(40);
        Do("wait 1.1");
        Assert.True(Shown("Reward"));
        PlayerPrefs.SetInt("TiLi", 3);
        // With 3 energy, closing the wheel restarts the level and takes one of them, leaving 2.
        Do("click Reward MainWindow", "wait 0.1");
        Assert.False(Shown("Reward"));
        Assert.True(GameControl.Instance.isPlaying);
        Assert.Equal(2, Energy);
    }

    [Fact]
    public void ANewDayResetsTheWheelAndTheSameDayKeepsIt()
    {
        PlayerPrefs.SetString("SaveTime", "20000101");
        PlayerPrefs.SetInt("DayTimeNum", 4);
        PlayerPrefs.SetInt("NowSecond", 7);
        PlayerPrefs.SetFloat("JiaoDu", 3);
        // Restart rebuilds the scene on the same prefs. Since SaveTime names a past day,
        // DayTimeNum goes to 1 and NowSecond and JiaoDu go to 0. A second Restart on the same day
        // keeps the values set again below.
        Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("DayTimeNum"));
        Assert.Equal(0, PlayerPrefs.GetInt("NowSecond"));
        Assert.Equal(0, PlayerPrefs.GetFloat("JiaoDu"));

        PlayerPrefs.SetInt("DayTimeNum", 4);
        PlayerPrefs.SetInt("NowSecond", 7);
        Restart();
        Assert.Equal(4, PlayerPrefs.GetInt("DayTimeNum"));
        Assert.Equal(7, PlayerPrefs.GetInt("NowSecond"));
    }
}
