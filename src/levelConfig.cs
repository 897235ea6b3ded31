using System.Collections.Generic;
using UnityEngine;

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
            //存过星星的关卡已通过, 见 ResultWindow
            info.Pass = PlayerPrefs.GetInt("mLeveName" + (info.Index - 1), 0) > 0;
            infos.Add(info);
        }
    }

    public LevelInfo GetInfo(int Index)
    {
        return infos.Find(item => item.Index == Index);
    }
}
