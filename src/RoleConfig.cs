using System.Collections.Generic;

/// <summary>
/// 角色表: Index Name Prefabname
/// </summary>
public class RoleConfig : IConfig
{
    private List<RoleInfo> infos = new List<RoleInfo>();

    public void resetData(List<List<string>> data)
    {
        infos.Clear();
        foreach (List<string> row in data)
        {
            RoleInfo info = new RoleInfo();
            info.Index = int.Parse(row[0]);
            info.Name = row[1];
            info.Prefabname = row[2];
            infos.Add(info);
        }
    }

    public RoleInfo GetInfo(int Index)
    {
        return infos.Find(item => item.Index == Index);
    }
}
