/*
 * Tests drive the game with scripted wait and click commands, then check the resulting scene
 * hierarchy or the log text that Do and Log capture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : GameTest
{
    [Fact]
    public void ArcWayLaysPointsFromStartToEndAnew()
    {
        // Clicking ArcWay twice must still leave a single Point, so a second click replaces the
        // earlier path rather than adding another.
        Do("wait 0.1", "click Arc ArcWay", "click Arc ArcWay");
        Transform arc = Find("Arc").transform;
        Transform[] ways = Enumerable.Range(0, arc.childCount).Select(arc.GetChild).Where(t => t.name == "Point").ToArray();
        Transform point = Assert.Single(ways);
        // At least one point lies between start and end, and at most 39.
        Assert.InRange(point.childCount, 3, 41);
        Assert.Equal(Vector3.zero, point.GetChild(0).position);
        Assert.Equal(new Vector3(30, 0, 0), point.GetChild(1).position);
        Assert.All(Enumerable.Range(2, point.childCount - 2).Select(point.GetChild), p => Assert.InRange(p.position.x, 0, 30));
        // A middle point above y 5 shows the path bows upward rather than running straight.
        Assert.Contains(Enumerable.Range(2, point.childCount - 2).Select(point.GetChild), p => p.position.y > 5);
    }

    [Fact]
    public void AnalyticsSessionAndAdsAreLoggedAsScreensOpen()
    {
        string log = Log(Restart);
        Assert.Contains("[TalkingDataGA] OnStart YOUR_TALKINGDATA_APP_ID default", log);
        Assert.Matches(@"\[TDGAAccount\] SetAccountType \S+ REGISTERED", log);
        log = Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHanderPlay", "click GameControl PlayGame", "click GameWindow BtnHanderPause");
        Assert.Contains("[PayControl] ShowAD 1", log);
        Assert.Contains("[PayControl] ShowAD 2", log);
        Assert.Contains("[PayControl] ShowAD 6", log);
        Assert.Contains("[PayControl] ShowAD 4", log);
        Assert.Contains("[Advertisement] ShowAdStatus 0", log);
        // Destroying the analytics global object is what should write the session end to the log.
        Assert.Contains("[TalkingDataGA] OnEnd", Log(() => Object.DestroyImmediate(Find("TalkingDataGAGlobal"))));
    }
}
