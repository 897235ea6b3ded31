using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡道路管理
/// </summary>
public class RoadMgr : MonoBehaviour
{
    public static RoadMgr Instance;
    public int curLevel = 1;
    public GameObject curRoad;
    //每关一条路, 下标是curLevel
    [SerializeField]
    private List<GameObject> roads;

    public int RoadCount
    {
        get
        {
            return roads.Count;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 重新生成当前关卡的路
    /// </summary>
    public void LayRoad()
    {
        if (curRoad != null)
        {
            Destroy(curRoad);
        }
        curRoad = Instantiate(roads[curLevel]);
        curRoad.transform.SetParent(transform, false);
        curRoad.transform.localPosition = Vector3.zero;
        curRoad.SetActive(true);
    }
}
