public class ShopItemInfo
{
    public int Index;
    //计费点
    public int PayCode;
    public string Price;
    public string ItemName;
    //能量
    public int Number;
    public string Icon;
}
