using UnityEngine;

/// <summary>
/// 存档数据, 存在PlayerPrefs里
/// </summary>
public class GameData
{
    private static GameData instance;

    public static GameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameData();
            }
            return instance;
        }
    }

    public int GetInt(string key, int def)
    {
        return PlayerPrefs.GetInt(key, def);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public void Save()
    {
        PlayerPrefs.Save();
    }

    //拥有的角色
    public void SetBoolPlayer(int id)
    {
        PlayerPrefs.SetInt("HavePlayer" + id, 1);
    }

    public bool GetBoolPlayer(int id)
    {
        return PlayerPrefs.GetInt("HavePlayer" + id, 0) == 1;
    }

    //上次每日重置的日期
    public string GetTime
    {
        get
        {
            return PlayerPrefs.GetString("SaveTime", "");
        }
    }

    public void SaveTime(string day)
    {
        PlayerPrefs.SetString("SaveTime", day);
    }
}
