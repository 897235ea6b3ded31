public class TeachingInfo
{
    public int Index;
    public string Text;
}
