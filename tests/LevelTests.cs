/*
 * These tests cover the select window's twelve level cards, with their stars, locks and paging,
 * and the play of a level. That play includes running, switching colour, eating props, single and
 * extra jumps, the teaching prompts of level 1, and the pause dialog. Deaths are checked too: the
 * first restart is free, the next cost energy, and with no energy the game offers gift bags or the
 * wheel. The tests also cover falling into the gap, slow-motion markers that set Time.timeScale,
 * and the X debug key.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : GameTest
{
    /// <summary>
    /// Only direct children are searched, and First throws if no child has the name.
    /// </summary>
    static GameObject Child(Component card, string name)
    {
        return Enumerable.Range(0, card.transform.childCount).Select(i => card.transform.GetChild(i).gameObject).First(g => g.name == name);
    }

    [Fact]
    public void SelectShowsTwelveCardsWithStarsAndLocksAndPages()
    {
        // mLeveName1 is set before Restart so that the cards are built from it. The card for level
        // 1 then shows 2 stars and its Hook, the next card is open without a Hook, and the one
        // after is locked.
        PlayerPrefs.SetInt("mLeveName1", 2);
        Restart();
        Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHanderPlay");
        LevelItem[] cards = Object.FindObjectsOfType<LevelItem>();
        Assert.Equal(12, cards.Length);
        Assert.True(cards[0].Name0.activeSelf);
        Assert.True(cards[11].Name12.activeSelf);
        Assert.Equal("第1关 初次起跑", Child(cards[1], "LevelIndex").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(2, cards[1].StarItem.Count(s => s.activeSelf));
        Assert.False(Child(cards[1], "Lock").activeSelf);
        Assert.True(Child(cards[1], "Hook").activeSelf);
        Assert.False(Child(cards[2], "Hook").activeSelf);
        Assert.False(Child(cards[2], "Lock").activeSelf);
        Assert.True(Child(cards[3], "Lock").activeSelf);
        Assert.True(Child(cards[1], "PlayerBtn").activeSelf);
        Assert.Equal(1, RoadMgr.Instance.curLevel);

        // pageTo 3 sets curLevel to 4, one more than the page, but pageTo 20 stops at 10.
        Do("click PageView pageTo 3");
        Assert.Equal(4, RoadMgr.Instance.curLevel);
        Assert.True(Child(cards[4], "PlayerBtn").activeSelf);
        Assert.False(Child(cards[1], "PlayerBtn").activeSelf);
        Do("click PageView pageTo 20");
        Assert.Equal(10, RoadMgr.Instance.curLevel);
        Assert.Contains("UIMount/SelectWindow/TiLiNumber: 20", Do("wait 0.1", "show"));

        Do("click SelectWindow BtnHandlerReturnHome");
        Assert.True(Shown("MainWindow"));
        Assert.False(Shown("SelectWindow"));

        PlayerPrefs.SetInt("TiLi", 0);
        // With TiLi at 0, pressing play opens the wheel showing its 20 s count.
        Assert.Contains("UIMount/Reward/TimeNum: 20", Do("click MainWindow BtnHanderPlay", "show"));
    }

    [Fact]
    public void PlayingRunsJumpsSwitchesColourAndEats()
    {
        PlayLevel();
        // Starting the level took one of the 20 start-up energy.
        Assert.Equal(19, Energy);
        Assert.True(Shown("GameWindow"));
        Assert.False(UIMount.Instance.MainSound.activeSelf);
        // After 1.5 s the runner is in RunState, and the duration text reads 01 and a fraction.
        Do("wait 1.5");
        Assert.IsType<RunState>(RunnerControl.Instance.SM.CurrentState);
        Assert.StartsWith("UIMount/GameWindow/DurationText: 01.", Do("show").Split('\n').First(l => l.Contains("DurationText")));
        RunTo(16);
        Assert.Equal("1/4", TextOf("UIMount/GameWindow/TaskText"));

        // The switch to Blue is needed before x 31 for the second prop to be eaten, taking the
        // count from 1/4 to 2/4.
        Do("click GameWindow ChangeSnake");
        Assert.Equal(ItemColor.Blue, RunnerControl.Instance.runnerColor);
        RunTo(31);
        Assert.Equal("2/4", TextOf("UIMount/GameWindow/TaskText"));
        Assert.Equal(CameraMode.Pursue, CameraModeNow());

        // The press and the release together start a jump, and after 0.2 s the runner is still
        // rising.
        Do("click GameWindow JumpBtn", "click GameWindow JumpEnd", "wait 0.2");
        Assert.IsType<JumpState>(RunnerControl.Instance.SM.CurrentState);
        Assert.True(RunnerControl.Instance.GetComponent<Rigidbody>().velocity.y > 0);
        // Two more presses leave jumpCount at 2. With Tgdbx at 1 a further press reaches 3.
        Do("click GameWindow JumpBtn", "click GameWindow JumpBtn");
        Assert.Equal(2, JumpState.jumpCount);
        PlayerPrefs.SetInt("Tgdbx", 1);
        Do("click GameWindow JumpBtn");
        Assert.Equal(3, JumpState.jumpCount);
    }

    /// <summary>
    /// This reads the private mode field by reflection, the same way as FinishTests.
    /// </summary>
    static CameraMode CameraModeNow()
    {
        return (CameraMode)typeof(CameraFollow).GetField("mode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CameraFollow.Instance);
    }

    [Fact]
    public void LevelOneTeachesAndLevelFourDoesNot()
    {
        PlayLevel();
        Do("wait 0.2");
        // Level 1 first prompts for the right-hand jump button. By x 12 the prompt has moved to
        // the left-hand colour button.
        Assert.Equal("点击右边按钮跳跃", TextOf("UIMount/GameWindow/Teaching/Text"));
        Assert.True(Shown("Right"));
        RunTo(12);
        Assert.Equal("点击左边按钮切换颜色", TextOf("UIMount/GameWindow/Teaching/Text"));
        Assert.True(Shown("Left"));

        // Going home from the pause dialog and starting page 3 gives level 4, which shows no
        // Teaching object.
        Do("click GameWindow BtnHanderPause", "click PauseDlg BtnHandlerReturnHome", "click MainWindow BtnHanderPlay", "click PageView pageTo 3", "click GameControl PlayGame", "wait 0.5");
        Assert.Equal(4, RoadMgr.Instance.curLevel);
        Assert.False(Shown("Teaching"));
    }

    [Fact]
    public void PauseStopsTimeShowsProgressAndResumesOrGoesHome()
    {
        PlayLevel();
        RunTo(16);
        // Backspace opens the pause dialog and sets the time scale to 0. During the following
        // second of waiting the runner does not move, and the game timer still agrees with the
        // pause dialog's time to four characters.
        string shown = Do("key Backspace", "wait 0.1", "show");
        Assert.True(Shown("PauseDlg"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("UIMount/PauseDlg/AdvanceRate: 吃掉道具：1/4", shown);
        float x = Runner.position.x;
        string time = TextOf("UIMount/PauseDlg/CurTime");
        Do("wait 1");
        Assert.Equal(x, Runner.position.x);
        Assert.StartsWith(time.Substring(0, 4), TextOf("UIMount/GameWindow/DurationText"));

        Do("click PauseDlg BtnHanderResume", "wait 0.5");
        Assert.False(Shown("PauseDlg"));
        Assert.True(Runner.position.x > x);

        // Going home from pause puts the runner back in IdleState and the time scale back at 1.
        Do("click GameWindow BtnHanderPause", "click PauseDlg BtnHandlerReturnHome", "wait 0.1");
        Assert.True(Shown("MainWindow"));
        Assert.False(Shown("GameWindow"));
        Assert.IsType<IdleState>(RunnerControl.Instance.SM.CurrentState);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DeathRestartsFreeOnceThenForEnergyThenOffersGiftsWithNone()
    {
        // Page 1 is level 2, where running on without a jump dies at the gap near x 40.
        PlayLevel(1);
        RunTo(40);
        Assert.IsType<DieState>(RunnerControl.Instance.SM.CurrentState);
        Assert.False(RunnerControl.Instance.runnerModel.activeSelf);
        Assert.False(GameControl.Instance.isPlaying);
        // After 1.1 s the first death restarts the level near the start without taking energy, and
        // the prop count is reset to 0/4.
        Do("wait 1.1");
        Assert.True(GameControl.Instance.isPlaying);
        Assert.True(Runner.position.x < 5);
        Assert.Equal(19, Energy);
        Assert.Equal("0/4", TextOf("UIMount/GameWindow/TaskText"));

        RunTo(40);
        Do("wait 1.1");
        // The second death costs one energy, taking 19 to 18.
        Assert.Equal(18, Energy);

        PlayerPrefs.SetInt("TiLi", 0);
        RunTo(40);
        Do("wait 1.1");
        // With no energy the death stops time and offers Gift1, then Gift2. Closing the last bag
        // returns to MainWindow.
        Assert.True(Shown("Gift1"));
        Assert.Equal(0, Time.timeScale);
        Do("click GiftBag Close");
        Assert.True(Shown("Gift2"));
        Do("click GiftBag Close", "click GiftBag Close");
        Assert.False(Shown("GiftBag"));
        Assert.True(Shown("MainWindow"));

        // Clearing this list makes the next death with no energy show the wheel instead of the
        // gift bags.
        Net.Instance.mGiftNode_GameTiLiNo.Clear();
        Do("click MainWindow BtnHanderPlay", "click Reward MainWindow", "click PageView pageTo 1", "click GameControl PlayGame");
        RunTo(40);
        Do("wait 1.1");
        Assert.True(Shown("Reward"));

        // With DayTimeNum at 6 the death goes straight to MainWindow and the wheel is not offered.
        PlayerPrefs.SetInt("DayTimeNum", 6);
        Do("click Reward MainWindow", "click MainWindow BtnHanderPlay", "click PageView pageTo 1", "click GameControl PlayGame");
        RunTo(40);
        Do("wait 1.1");
        Assert.True(Shown("MainWindow"));
        Assert.False(Shown("Reward"));
    }

    [Fact]
    public void FallingIntoTheGapKillsOnTheDieFloor()
    {
        PlayLevel();
        // Drive stops at x 36, before the jump it would make at 37 to 40. RunTo then makes no
        // jump, so the runner falls below y -10 and dies there. That first death restarts the
        // level for free.
        Drive(36);
        RunTo(60);
        Assert.IsType<DieState>(RunnerControl.Instance.SM.CurrentState);
        Assert.True(Runner.position.y < -10);
        Do("wait 1.1");
        Assert.Equal(19, Energy);
        Assert.True(GameControl.Instance.isPlaying);
    }

    [Fact]
    public void SlowMotionMarkersSetTheTimeScaleNearTheRunner()
    {
        PlayLevel(1);
        // The time scale is still 1 at x 69 and has dropped to 0.5 by x 75.
        Drive(69);
        Assert.Equal(1, Time.timeScale);
        Drive(75);
        Assert.Equal(0.5f, Time.timeScale);
        // The ChangeSnake click swaps away from the colour Drive chose, and RunTo never swaps
        // back, so the runner dies before x 90.
        Do("click GameWindow ChangeSnake");
        RunTo(90);
        Assert.IsType<DieState>(RunnerControl.Instance.SM.CurrentState);
        // After the restart, 1 is back as the time scale, and it stays 1 up to x 101.
        Do("wait 2.1");
        Assert.True(GameControl.Instance.isPlaying);
        Assert.Equal(1, Time.timeScale);
        Drive(101);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DebugKeyXAddsOneEnergy()
    {
        // X adds one to the 20 start-up energy, giving 21.
        Do("wait 0.1", "key X", "wait 0.1");
        Assert.Equal(21, Energy);
    }
}
