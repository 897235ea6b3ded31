using UnityEngine;

/// <summary>
/// 道具: 同色吃掉, 异色死亡, 门是终点
/// </summary>
public class BaseProp : MonoBehaviour
{
    public ItemColor color;
    public PropType type;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<RunnerControl>() == null || !GameControl.Instance.isPlaying)
        {
            return;
        }
        if (type == PropType.Door)
        {
            GameControl.Instance.LevelEnd();
        }
        else if (color == RunnerControl.Instance.runnerColor)
        {
            LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1);
            info.collectColors.Add(color);
            info.CollectNum++;
            RunnerControl.Instance.EatProp(this);
        }
        else
        {
            RunnerControl.Instance.Die();
        }
    }
}
