using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 读所有配置表
/// </summary>
public class ConfigList : MonoBehaviour
{
    public static ConfigList Instance;
    public ShopItemConfig ShopItemConfig = new ShopItemConfig();
    public RoleConfig RoleConfig = new RoleConfig();
    public levelConfig levelConfig = new levelConfig();
    public TimeRewardConfig TimeRewardConfig = new TimeRewardConfig();
    public TeachingConfig TeachingConfig = new TeachingConfig();

    void Awake()
    {
        Instance = this;
        ShopItemConfig.resetData(ReadTable("shopItemConfig"));
        RoleConfig.resetData(ReadTable("roleConfig"));
        levelConfig.resetData(ReadTable("levelConfig"));
        TimeRewardConfig.resetData(ReadTable("timeRewardConfig"));
        TeachingConfig.resetData(ReadTable("teachingConfig"));
        Debug.Log("ConfigList loaded");
    }

    /// <summary>
    /// 表: 第一行是表头, 每行用tab分开
    /// </summary>
    public static List<List<string>> ReadTable(string name)
    {
        List<List<string>> rows = new List<List<string>>();
        string[] lines = Resources.Load<TextAsset>(name).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            if (line.Trim().Length > 0)
            {
                rows.Add(new List<string>(line.Split('\t')));
            }
        }
        return rows;
    }
}
