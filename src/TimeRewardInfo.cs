public class TimeRewardInfo
{
    public int Index;
    //等待秒数
    public int Time;
    //能量
    public int Number;
}
