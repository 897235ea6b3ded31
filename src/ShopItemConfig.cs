using System.Collections.Generic;

/// <summary>
/// 商店表: Index PayCode Price ItemName Number Icon
/// </summary>
public class ShopItemConfig : IConfig
{
    private List<ShopItemInfo> infos = new List<ShopItemInfo>();

    public void resetData(List<List<string>> data)
    {
        infos.Clear();
        foreach (List<string> row in data)
        {
            ShopItemInfo info = new ShopItemInfo();
            info.Index = int.Parse(row[0]);
            info.PayCode = int.Parse(row[1]);
            info.Price = row[2];
            info.ItemName = row[3];
            info.Number = int.Parse(row[4]);
            info.Icon = row[5];
            infos.Add(info);
        }
    }

    public ShopItemInfo GetInfo(int Index)
    {
        return infos.Find(item => item.Index == Index);
    }

    public int GetCount()
    {
        return infos.Count;
    }
}
