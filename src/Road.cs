using UnityEngine;

public class Road : MonoBehaviour
{
    //需要吃的道具数
    public int CollectCount;
    //奖励的蛇, 开始时隐藏
    public GameObject snakeHead;
}
