using System.Collections.Generic;

/// <summary>
/// 教程表: Index Text
/// </summary>
public class TeachingConfig : IConfig
{
    private List<TeachingInfo> infos = new List<TeachingInfo>();

    public void resetData(List<List<string>> data)
    {
        infos.Clear();
        foreach (List<string> row in data)
        {
            TeachingInfo info = new TeachingInfo();
            info.Index = int.Parse(row[0]);
            info.Text = row[1];
            infos.Add(info);
        }
    }

    public TeachingInfo GetInfo(int Index)
    {
        return infos.Find(item => item.Index == Index);
    }
}
