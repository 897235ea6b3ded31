public class RoleInfo
{
    public int Index;
    public string Name;
    public string Prefabname;
}
