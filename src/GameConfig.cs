using UnityEngine;

/// <summary>
/// 游戏参数
/// </summary>
public class GameConfig : MonoBehaviour
{
    public static GameConfig Instance;
    //与Physics.gravity一致
    public float gravity = 9.81f;
    public float jumpHeight = 2f;
    //长按跳跃的最长时间
    public float maxJumpTime = 0.2f;
    public float moveSpeed = 10f;
    //开始时的速度
    public float curMoveSpeed = 10f;
    //奖励时间
    public float rewardTime = 10f;
    //蛇身间距
    public float rewardDis = 2f;
    //蛇的速度
    public float rewardSpeed = 10f;

    void Awake()
    {
        Instance = this;
    }
}
