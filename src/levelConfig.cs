using System.Collections.Generic;

/// <summary>
/// 关卡表: Index Name PassTime
/// </summary>
public class levelConfig : IConfig
{
    private List<LevelInfo> infos = new List<LevelInfo>();

    public void resetData(List<List<string>> data)
    {
        infos.Clear();
        foreach (List<string> row in data)
        {
            LevelInfo info = new LevelInfo();
            info.Index = int.Parse(row[0]);
            info.Name = row[1];
            info.PassTime = float.Parse(row[2]);
            infos.Add(info);
        }
    }

    public LevelInfo GetInfo(int Index)
    {
        return infos.Find(item => item.Index == Index);
    }
}
