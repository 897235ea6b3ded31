using System.Collections.Generic;

public class LevelInfo
{
    //表里的
    public int Index;
    public string Name;
    public float PassTime;
    //本次成绩
    public float Time;
    public int Star;
    public int CollectNum;
    public List<ItemColor> collectColors = new List<ItemColor>();
    //是否通过: 载入时按存下的星星, 过关时设置
    public bool Pass;
    //还没有纪录: 9:59.999
    public float ShortestTime = 599.999f;
}
