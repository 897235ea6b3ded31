using System.Collections.Generic;

/// <summary>
/// 转盘表: Index Time Number
/// </summary>
public class TimeRewardConfig : IConfig
{
    private List<TimeRewardInfo> infos = new List<TimeRewardInfo>();

    public void resetData(List<List<string>> data)
    {
        infos.Clear();
        foreach (List<string> row in data)
        {
            TimeRewardInfo info = new TimeRewardInfo();
            info.Index = int.Parse(row[0]);
            info.Time = int.Parse(row[1]);
            info.Number = int.Parse(row[2]);
            infos.Add(info);
        }
    }

    public TimeRewardInfo GetInfo(int Index)
    {
        return infos.Find(item => item.Index == Index);
    }
}
