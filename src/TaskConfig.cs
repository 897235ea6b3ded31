public class TaskConfig
{
    public class TaskInfo
    {
    }
}
