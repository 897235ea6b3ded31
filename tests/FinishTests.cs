/*
 * These tests cover the end of level 1. Finish plays it through GameTest.Drive until play stops
 * before x 200, then checks the result camera, the props moved onto the runner, and the
 * reward-time dialog. After that come the reward snake steered with MoveUp and MoveDown, and the
 * ResultWindow with its texts, stars, record, energy reward and next-level unlock. A level
 * finished with nothing eaten must still reach the reward window, with a shorter reward time.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FinishTests : GameTest
{
    /// <summary>Plays level 1 through the door, the reward time and the reward snake.</summary>
    static void Finish()
    {
        PlayLevel();
        Drive(200);
        // Drive stops as soon as isPlaying turns false, so this checks that the run was ended by
        // the level's finish and not by the x 200 limit.
        Assert.False(GameControl.Instance.isPlaying);
    }

    [Fact]
    public void TheDoorSendsThePropsToTheTailThenRewardTimeThenTheSnake()
    {
        Finish();
        // mode is a private field of CameraFollow, read here by reflection. If it is renamed,
        // GetField returns null and this line throws.
        Assert.Equal(CameraMode.Result, (CameraMode)typeof(CameraFollow).GetField("mode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CameraFollow.Instance));
        Do("wait 2.1");
        // All 4 eaten props are now children of the runner with Prop in their names.
        Assert.Equal(4, Enumerable.Range(0, Runner.childCount).Count(i => Runner.GetChild(i).name.Contains("Prop")));
        // With all 4 props eaten the reward time is 30 s, against 10 s in the test below where
        // none are eaten.
        Assert.Equal(30, GameConfig.Instance.rewardTime);
        Assert.True(Shown("ResultTimeDlg"));
        Assert.StartsWith("奖励时间:", TextOf("UIMount/ResultTimeDlg/TimeText"));

        Do("wait 2.5");
        Assert.False(Shown("ResultTimeDlg"));
        Assert.True(Shown("RewardWindow"));
        Assert.True(SnakeHead.Instance.gameObject.activeInHierarchy);
        Assert.Equal(4, Object.FindObjectsOfType<SnakeBody>().Length);
        // By now the label counts down from the 30 s reward time and reads 0:29 and a fraction.
        Assert.StartsWith("0:29.", TextOf("UIMount/RewardWindow/TimeLabel"));

        // In one second MoveUp carries the head more than 5 units along +z with heading 0, and
        // MoveDown carries it the other way with heading 90. The body parts that follow another
        // part (laseBody set) turn to the same side of 45 degrees.
        float z = SnakeHead.Instance.transform.localPosition.z;
        Do("click RewardWindow MoveUp", "wait 1");
        Assert.True(SnakeHead.Instance.transform.localPosition.z > z + 5);
        Assert.Equal(0, SnakeHead.Instance.transform.eulerAngles.y, 3);
        Assert.All(Object.FindObjectsOfType<SnakeBody>().Where(b => b.laseBody != null), b => Assert.True(b.transform.eulerAngles.y < 45));
        z = SnakeHead.Instance.transform.localPosition.z;
        Do("click RewardWindow MoveDown", "wait 1");
        Assert.True(SnakeHead.Instance.transform.localPosition.z < z - 5);
        Assert.Equal(90, SnakeHead.Instance.transform.eulerAngles.y, 3);
        Assert.All(Object.FindObjectsOfType<SnakeBody>().Where(b => b.laseBody != null), b => Assert.True(b.transform.eulerAngles.y > 45));

        // 29 more seconds use up what is left of the reward time, so ResultWindow shows and the
        // head is flagged isRewardEnd.
        Do("wait 29");
        Assert.True(Shown("ResultWindow"));
        Assert.True(SnakeHead.Instance.isRewardEnd);
    }

    [Fact]
    public void FinishingWithNoPropsStillGoesToTheReward()
    {
        PlayLevel();
        // Only props of type Eat are removed, so the rest of the level stays as it was.
        foreach (BaseProp p in Object.FindObjectsOfType<BaseProp>().Where(p => p.type == PropType.Eat))
            Object.Destroy(p.gameObject);
        RunTo(30);
        // Drive is not used here because it steers by the Eat props, which are now gone. The gap
        // is jumped by hand instead: two presses 1.5 s apart from about x 30.
        Do("click GameWindow JumpBtn", "wait 1.5", "click GameWindow JumpBtn");
        RunTo(111);
        Do("wait 3");
        Assert.True(Shown("RewardWindow"));
        Assert.Equal(10, GameConfig.Instance.rewardTime);
        // The finish with no props still records 2 stars in GetInfo(2).
        Assert.Equal(2, ConfigList.Instance.levelConfig.GetInfo(2).Star);
    }

    [Fact]
    public void ResultGivesStarsRecordEnergyAndUnlocksTheNextLevel()
    {
        Finish();
        // 40 s outlasts the 30 s reward time together with the dialog before it.
        Do("wait 40");
        Assert.True(Shown("ResultWindow"));
        Assert.Equal("第1关 初次起跑", TextOf("UIMount/ResultWindow/LevelName"));
        Assert.Equal("吃掉道具：4/4", TextOf("UIMount/ResultWindow/TaskLabel"));
        Assert.Equal("吃掉4个道具", TextOf("UIMount/ResultWindow/PassCondition"));
        Assert.Equal("0:30.000内通关", TextOf("UIMount/ResultWindow/PassTime"));
        Assert.StartsWith("0:0", TextOf("UIMount/ResultWindow/CurScore/Time"));
        Assert.True(Shown("Stars2"));
        Assert.True(Shown("NewRecord"));
        Assert.Equal("3", TextOf("UIMount/ResultWindow/Reward/RewardNum"));
        // The energy works out as 20 at the start, minus 1 to play the level, plus the reward of
        // 3, giving 22.
        Assert.Equal(22, Energy);
        Assert.Equal(3, PlayerPrefs.GetInt("mLeveName1"));
        LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(2);
        // On a first clear the best time equals the run's time.
        Assert.Equal(info.Time, info.ShortestTime);
        float best = info.ShortestTime;

        Do("click ResultWindow BtnHanderPlay");
        Assert.True(Shown("SelectWindow"));
        Assert.Equal(2, RoadMgr.Instance.curLevel);
        // On the third card, child 2 is hidden now that level 1 is cleared.
        Assert.False(Object.FindObjectsOfType<LevelItem>()[2].transform.GetChild(2).gameObject.activeSelf);

        Do("click PageView pageTo 0", "click GameControl PlayGame");
        Drive(200);
        Do("wait 40");
        // NewRecord appears only when the new time beats the stored best, and ShortestTime keeps
        // the smaller of the two.
        Assert.Equal(info.Time < best, Shown("NewRecord"));
        Assert.Equal(System.Math.Min(best, info.Time), info.ShortestTime);
        // A replay gives no reward: 22 less 1 to play is 21.
        Assert.False(Shown("UIMount/ResultWindow/Reward"));
        Assert.Equal(21, Energy);

        Do("click ResultWindow AgainGame");
        Assert.True(Shown("GameWindow"));
        // AgainGame costs one energy, taking 21 to 20.
        Assert.Equal(20, Energy);

        PlayerPrefs.SetInt("TiLi", 0);
        Drive(200);
        // With no energy, AgainGame goes back to SelectWindow instead of starting the level.
        Do("wait 40", "click ResultWindow AgainGame");
        Assert.True(Shown("SelectWindow"));
    }
}
