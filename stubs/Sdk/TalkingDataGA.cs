// Stand-in for the TalkingData game analytics SDK: sends nothing, logs what it is asked.
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("[TalkingDataGA] OnStart " + appId + " " + channelId);
    }

    public static void OnEnd()
    {
        Debug.Log("[TalkingDataGA] OnEnd");
    }

    // A stable id for this machine, made locally from its name.
    public static string GetDeviceId()
    {
        string id = "device-" + System.Environment.MachineName;
        Debug.Log("[TalkingDataGA] GetDeviceId " + id);
        return id;
    }
}
