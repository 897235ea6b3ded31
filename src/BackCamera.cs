using UnityEngine;

/// <summary>
/// 主界面的相机
/// </summary>
public class BackCamera : MonoBehaviour
{
    public static BackCamera Instance;

    void Awake()
    {
        Instance = this;
    }
}
